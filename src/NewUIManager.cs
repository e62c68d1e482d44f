using UnityEngine;

/// <summary>
/// Referenced by TImerScript._uimng only; nothing calls it.
/// </summary>
public class NewUIManager : MonoBehaviour
{
}
