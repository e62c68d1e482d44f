// Stand-in for SolvaRel's SimpleFileBrowser: a file browser panel. It lists the files of its
// current folder that have the wanted extensions in Files; SelectFile(i) is the user picking one:
// OnFileSelect gets its full path and the browser closes (its object is destroyed).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SolvaRel.SimpleFileBrowser.Scripts
{
    public enum FileBrowserMode
    {
        Load,
        Save
    }

    public enum ViewMode
    {
        Portrait,
        Landscape
    }

    public class FileBrowser : MonoBehaviour
    {
        // Folder opened when SetupFileBrowser is given no start path; empty means the working folder.
        public string DefaultPath = "";
        public string CurrentPath = "";
        public ViewMode View;
        public FileBrowserMode Mode;
        public string SaveName = "";
        public List<string> Files = new List<string>();

        public event Action<string> OnFileSelect;

        public void SetupFileBrowser(ViewMode newViewMode, string startPath)
        {
            View = newViewMode;
            if (!string.IsNullOrEmpty(startPath))
            {
                CurrentPath = startPath;
            }
            else if (!string.IsNullOrEmpty(DefaultPath))
            {
                CurrentPath = DefaultPath;
            }
            else
            {
                CurrentPath = Directory.GetCurrentDirectory();
            }
        }

        public void OpenFilePanel(string[] extensions)
        {
            Mode = FileBrowserMode.Load;
            ListFiles(extensions);
        }

        public void SaveFilePanel(string defaultName, string[] extensions)
        {
            Mode = FileBrowserMode.Save;
            SaveName = defaultName;
            ListFiles(extensions);
        }

        // The user picks file index of Files.
        public void SelectFile(int index)
        {
            string path = Files[index];
            if (OnFileSelect != null)
            {
                OnFileSelect(path);
            }
            Destroy(gameObject);
        }

        void ListFiles(string[] extensions)
        {
            Files.Clear();
            if (!Directory.Exists(CurrentPath))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(CurrentPath))
            {
                if (HasExtension(file, extensions))
                {
                    Files.Add(Path.GetFullPath(file));
                }
            }
            Files.Sort(StringComparer.Ordinal);
        }

        static bool HasExtension(string file, string[] extensions)
        {
            if (extensions == null || extensions.Length == 0)
            {
                return true;
            }
            string extension = Path.GetExtension(file).TrimStart('.');
            foreach (string wanted in extensions)
            {
                if (wanted != null && string.Equals(wanted.TrimStart('.'), extension, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
