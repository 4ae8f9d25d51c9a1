/*
 * Holds the tower upgrade rows. AddNewElement instantiates a row under content and keeps it in
 * elementTower. SetDataElement finds a row by tower id and updates its level and cost.
 */
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TowerUpgradeView : MonoBehaviour
{
    [SerializeField] Transform content;
    [SerializeField] TowerElement element;
    /// <summary>
    /// Rows are kept in the order they were added. Lookup is a linear scan by id.
    /// </summary>
    public List<TowerElement> elementTower = new List<TowerElement>();
    public void Init()
    {

    }

    public void SetDataElement(int id,int level,int coinToUpgrade)
    {
        TowerElement towerElement = GetTowerElementWithID(id);
        towerElement.SetData(level, coinToUpgrade);
    }
    private TowerElement GetTowerElementWithID(int id)
    {
        for (int i = 0; i < elementTower.Count; i++)
        {
            if (elementTower[i].id != id) continue;
            return elementTower[i];
        }
        // Returns null when no row has the id. SetDataElement needs a row for that id to have been
        // added through AddNewElement first.
        return null;
    }

    public void AddNewElement(ShopTowerUpgrade dataTower, Sprite avatarSpr)
    {
        TowerElement tower = Instantiate(element);
        tower.SetInformation(dataTower, avatarSpr);
        tower.transform.SetParent(content, false);
        elementTower.Add(tower);
    }
    
}
