/*
 * Asset holding the integers Enigne, Speed, Steer and Brake, made via the item menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "item/enigne")]

public class EnigneClass : ScriptableObject {

    public int Enigne;
    public int Speed;
    public int Steer;
    public int Brake;
}
