/*
 * Asset, creatable from the editor's asset menu, holding two lists of campaign level designs:
 * listLevelDesign and listLevelDesignEli.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "DataLevelDesign.asset", menuName = "ScriptableObject/DataLevelDesign")]
public class DataLevelDesignController : ScriptableObject
{
    public List<DesignLevelCampaign> listLevelDesign = new List<DesignLevelCampaign>();
    public List<DesignLevelCampaign> listLevelDesignEli = new List<DesignLevelCampaign>();
}
