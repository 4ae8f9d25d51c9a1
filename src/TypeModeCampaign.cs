public enum TypeModeCampaign
{
    BASE = 0
}
