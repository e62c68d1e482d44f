// Stand-in for the Unity engine (UnityEngine): WWW reading files from disk, and the Android Java bridge, which fails off Android.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Reads file:// addresses and plain paths from disk at once; other addresses fail (no network).
    /// </summary>
    public class WWW : IDisposable
    {
        public byte[] bytes = new byte[0];
        public string text = "";
        public string error;
        private readonly string path;

        public WWW(string url)
        {
            if (url != null && url.StartsWith("file://"))
            {
                path = url.Substring("file://".Length);
            }
            else if (url != null && !url.Contains("://"))
            {
                path = url;
            }
            if (path == null)
            {
                error = "Cannot connect to destination host (no network): " + url;
            }
            else if (!File.Exists(path))
            {
                error = "Cannot find file: " + path;
            }
            else
            {
                bytes = File.ReadAllBytes(path);
                text = Encoding.UTF8.GetString(bytes);
            }
        }

        public bool isDone
        {
            get { return true; }
        }

        /// <summary>A clip named after the file, Loaded when the file was read, else Failed.</summary>
        public AudioClip GetAudioClip(bool threeD, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = path == null ? "" : Path.GetFileNameWithoutExtension(path);
            clip.loadState = error == null ? AudioDataLoadState.Loaded : AudioDataLoadState.Failed;
            return clip;
        }

        /// <summary>Decodes nothing: the texture keeps its size.</summary>
        public void LoadImageIntoTexture(Texture2D texture)
        {
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaObject
    {
        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            throw new Exception("AndroidJavaObject: not running on Android");
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            throw new Exception("AndroidJavaObject: not running on Android");
        }
    }

    /// <summary>Not on Android: the constructor throws, as the code expects.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            throw new Exception("AndroidJavaClass: not running on Android, cannot find " + className);
        }
    }
}
