/*
 * Appends the SaveText entries as one line to a fixed project-relative file. Load reads that file
 * back into LoadText.
 */
using System.IO;
using UnityEngine;

public class DataSaver : MonoBehaviour
{
    string pathtext;
    public string[] SaveText;
    public string[] LoadText;

    public void Save()
    {
        pathtext = "Assets/Resources/save.text";
        Debug.Log("Path = " + pathtext);

        // The true argument opens the file in append mode. For example, {"a","b"} adds the line
        // "a,b," to whatever is already there.
        using (StreamWriter writer = new StreamWriter(pathtext, true))
        {
            for (int i = 0; i < SaveText.Length; i++)
            {
                writer.Write(SaveText[i]);
                writer.Write(",");
            }
            writer.Write(writer.NewLine);
            writer.Close();
        }
    }
    public void Load()
    {
        pathtext = "Assets/Resources/save.text";
        using (StreamReader reader = new StreamReader(pathtext))
        {
            for (int i = 0; i < LoadText.Length; i++)
            {
                // The first pass reads the whole file into LoadText[0]. The reader is then at the
                // end, so later entries get nothing more.
                LoadText[i] = reader.ReadToEnd();
            }
        }
    }


}
