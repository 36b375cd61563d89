/*
 * Lists three menu system kinds; the first is zero and the rest follow in order.
 */
namespace Home.Editors.Help
{
    public enum MenuSystemType
    {
        WinForms = 0,
        Atf,
        Atf3,
    }
}
