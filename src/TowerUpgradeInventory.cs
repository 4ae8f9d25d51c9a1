public class TowerUpgradeInventory
{
    public int id;
    public int level;

    public TowerUpgradeInventory(int id, int level)
    {
        this.id = id;
        this.level = level;
    }
}
