/*
 * Stands in for the SocialConnector share plug-in: a share prints one device line instead of
 * opening the device's share sheet.
 */
using UnityEngine;

namespace SocialConnector
{
    public class SocialConnector
    {
        public static void Share(string text, string url, string textureUrl)
        {
            Engine.Out("[share] " + text + " | " + url + " | " + textureUrl);
        }
    }
}
