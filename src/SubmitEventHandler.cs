/*
 * Declares a parameterless cancel callback and a submit callback that takes string key-value data.
 */
using System.Collections.Generic;

namespace Home.Editors
{
    public delegate void CancelEventHandler();
    public delegate void SubmitEventHandler( Dictionary<string, string> data );
}
