/*
 * Clears keyboard focus in two steps: the logical focus within the element's focus scope, then the
 * keyboard focus itself.
 */
using System.Windows;
using System.Windows.Input;

namespace TestingTools.ToolBox
{
    public class UIHelper
    {
        public void RemoveFocusFromUIElement(UIElement uiElement)
        {
            FocusManager.SetFocusedElement(FocusManager.GetFocusScope(uiElement), null);
            Keyboard.ClearFocus();
        }
    }
}
