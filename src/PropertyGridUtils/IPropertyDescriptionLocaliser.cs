/*
 * Declares a single method that turns a token string into a localised string.
 */
namespace Home.Editors.PropertyGridUtils
{
    public interface IPropertyDescriptionLocaliser
    {
        string Localise(string token);
    }
}
