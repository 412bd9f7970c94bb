// Stand-in for the host client framework's messages, strings and images (Ice.Lib.Framework):
// message and exception boxes (answered by a static hook in a test or a scripted run, else a real
// dialog), the screen's strings looked up by key, and blank placeholder images.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Ice.Lib.Framework
{
    /// <summary>Signals that a user action is refused; whoever catches it cancels the action.</summary>
    public class UIException : Exception
    {
        public UIException() { }
        public UIException(string message) : base(message) { }
    }

    public static class EpiMessageBox
    {
        /// <summary>Answers in place of the user (text, buttons → answer); unset, a dialog is shown.</summary>
        public static Func<string, MessageBoxButtons, DialogResult> Answer;

        public static DialogResult Show(string text)
        {
            return Show(text, string.Empty, MessageBoxButtons.OK);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Answer != null ? Answer(text, buttons) : MessageBox.Show(text, caption, buttons);
        }
    }

    public static class ExceptionBox
    {
        public enum ExceptionBoxIcon { Information, Warning, Critical }

        /// <summary>Takes the exception in place of the dialog; unset, a dialog is shown.</summary>
        public static Action<Exception> Answer;

        public static void Show(Exception e)
        {
            Show(e, "Error");
        }

        public static void Show(Exception e, ExceptionBoxIcon icon)
        {
            Show(e, icon.ToString());
        }

        public static void Show(Exception e, string caption)
        {
            if (Answer != null)
            {
                Answer(e);
                return;
            }
            MessageBox.Show(e.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>The screen's strings: the calling assembly's "*.Strings" resource; the key itself
    /// where the key is absent.</summary>
    public static class EpiString
    {
        private static readonly Dictionary<Assembly, ResourceManager> managers = new Dictionary<Assembly, ResourceManager>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key)
        {
            Assembly caller = Assembly.GetCallingAssembly();
            ResourceManager manager;
            lock (managers)
            {
                if (!managers.TryGetValue(caller, out manager))
                {
                    string name = caller.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(".Strings.resources"));
                    manager = name == null ? null : new ResourceManager(name.Substring(0, name.Length - ".resources".Length), caller);
                    managers[caller] = manager;
                }
            }
            return (manager == null ? null : manager.GetString(key)) ?? key;
        }
    }

    /// <summary>The host's image library: blank placeholder images by name and by index.</summary>
    public static class EpiUIImages
    {
        private static readonly List<string> names = new List<string>();
        private static ImageList images;

        public static int IndexOf(string name)
        {
            lock (names)
            {
                if (!names.Contains(name))
                {
                    names.Add(name);
                    SmallEnabledImages.Images.Add(name, new Bitmap(16, 16));
                }
                return names.IndexOf(name);
            }
        }

        public static Image GetImage(string name)
        {
            return SmallEnabledImages.Images[IndexOf(name)];
        }

        public static ImageList SmallEnabledImages
        {
            get { return images ?? (images = new ImageList()); }
        }
    }
}
