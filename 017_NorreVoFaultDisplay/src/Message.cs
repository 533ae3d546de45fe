/*
 * Fetches a string by key from the project's embedded resources.
 */
using System.Text;
using System.Resources;

namespace NorreVo.FaultDisplay
{
    public class Message
    {
        public static string GetMessage(string key)
        {
            ResourceManager resourceManager = Properties.Resources.ResourceManager;

            // An unknown key returns null; a null key throws.
            return resourceManager.GetString(key);
        }
    }
}
