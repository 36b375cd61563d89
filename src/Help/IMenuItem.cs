/*
 * Exposes a menu item's display name and the object that serves as its key.
 */
namespace Home.Editors.Help
{
    public interface IMenuItem
    {
        string Name { get; }
        object Key { get; }
    }
}
