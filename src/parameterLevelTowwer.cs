public class parameterLevelTowwer
{
    public int gateHp;
    public int manaRegen;
    public int manaPool;
}
