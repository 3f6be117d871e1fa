using System.Runtime.InteropServices;

namespace TestingTools.ToolBox
{
    public class ClipboardHelper
    {
        /// <summary>
        /// A wrapper for <see cref="System.Windows.Clipboard.SetText(string)"/>
        /// with error handling.
        /// Catches <see cref="COMException"/>
        /// </summary>
        /// <param name="text"></param>
        public void PlaceInClipboard(string text)
        {
            try
            {
                // The clipboard can be held open by another process; SetText then throws
                // COMException, which is swallowed so that the copy is simply skipped.
                System.Windows.Clipboard.SetText(text);
            }
            catch (COMException)
            {
            }
        }
    }
}
