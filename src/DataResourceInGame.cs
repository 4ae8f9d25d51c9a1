/*
 * Asset holding Inspector-filled prefab lists for heroes, in-game objects, weapons, towers, skill
 * builders and map objects; each list starts empty until filled in the asset.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "DataResource.asset", menuName = "ScriptableObject/DataResourceInGame")]
public class DataResourceInGame : ScriptableObject
{
    public List<GameObject> listPrefabHeroes = new List<GameObject>();
    public List<GameObject> listObjIngame = new List<GameObject>();
    public List<GameObject> listPrefabWeapons = new List<GameObject>();
    public List<GameObject> listPrefabTower = new List<GameObject>();
    public List<GameObject> listSkillBuilder = new List<GameObject>();
    public List<GameObject> listObjMap = new List<GameObject>();
}
