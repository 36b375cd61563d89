// Stand-in for the two Sce.Atf interfaces that Home.Editors implements.
namespace Sce.Atf
{
    /// <summary>
    /// A component that is defined by a list of parameters.
    /// </summary>
    public interface IAnnotatedParams
    {
        void Initialize(string[] parameters);
    }

    /// <summary>
    /// A component whose Initialize the host calls once it is composed.
    /// </summary>
    public interface IInitializable
    {
        void Initialize();
    }
}
