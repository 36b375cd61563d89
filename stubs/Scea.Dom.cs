// Stand-in for the DOM schema registry: it returns the types that the host registered.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Scea.Dom
{
    public static class DomSchemaRegistry
    {
        /// <summary>
        /// Registers a complex type whose value is of valueType.
        /// </summary>
        public static void AddComplexType(XmlQualifiedName name, Type valueType)
        {
            m_types[name] = new DomComplexType(new DomSimpleType(valueType));
        }

        /// <returns>the type registered under name, or null</returns>
        public static DomComplexType GetComplexType(XmlQualifiedName name)
        {
            DomComplexType type;
            m_types.TryGetValue(name, out type);
            return type;
        }

        private static Dictionary<XmlQualifiedName, DomComplexType> m_types = new Dictionary<XmlQualifiedName, DomComplexType>();
    }

    public class DomComplexType
    {
        internal DomComplexType(DomSimpleType valueType)
        {
            m_valueType = valueType;
        }

        public DomSimpleType ValueType
        {
            get { return m_valueType; }
        }

        private DomSimpleType m_valueType;
    }

    public class DomSimpleType
    {
        internal DomSimpleType(Type type)
        {
            m_type = type;
        }

        public Type Type
        {
            get { return m_type; }
        }

        private Type m_type;
    }
}
