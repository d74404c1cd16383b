/*
 * Asset with an array of bullet counts, each defaulting to 10, that can be created from the asset
 * menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "DataSS_", menuName = "LevelDataSS_")]
public class SS_LevelData : ScriptableObject 
{
    public SS_LevelBullets[] bulletsc;
}




[System.Serializable]
public class SS_LevelBullets
{
    public int BulletesForLevel = 10;
}
