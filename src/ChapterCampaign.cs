/*
 * Holds a chapter's campaign levels; GetLvlById returns the first level with that id, or null if
 * none has it.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ChapterCampaign
{
    public List<LevelCampaign> listLevelsCampaign = new List<LevelCampaign>();

    public LevelCampaign GetLvlById(int id)
    {
        for (int i = 0; i < listLevelsCampaign.Count; i++)
        {
            if (listLevelsCampaign[i].id == id)
            {
                return listLevelsCampaign[i];
            }
        }
        return null;
    }
}
