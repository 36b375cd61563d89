/*
 * A menu system whose behaviour is that of AtfMenuSystem, built through its parameterless
 * constructor.
 */
namespace Home.Editors.Help
{
    public class Atf3MenuSystem : AtfMenuSystem
    {
        public Atf3MenuSystem()
        {
        }
    }
}
