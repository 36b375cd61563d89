namespace Home.Editors.Help
{
    public interface IMenuItem
    {
        string Name { get; set; }
        object Key { get; }
        IMenuItem CreateMenuItem(string name, string url);
    }
}
