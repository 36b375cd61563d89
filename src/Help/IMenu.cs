/*
 * Declares creating named menus and URL items, and finding an item by object.
 */
namespace Home.Editors.Help
{
    public interface IMenu
    {
        IMenuItem CreateMenu(string name);
        IMenuItem CreateMenuItem(string name, string url);

        IMenuItem FindMenuByObject(object obj);
    }
}
