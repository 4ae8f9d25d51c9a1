using System;
using Spine.Unity;
using Spine.Unity.Modules;
using UnityEngine;

// The hero prefabs (DataResourceInGame.listPrefabHeroes, by DataConfig.HASH_ID_HEORES) and their weapon prefabs
// (listPrefabWeapons, by DataConfigInGame.HASH_ID_HEROES_WEAPON): one row per hero, the common parts built alike.
public static class HeroPrefabs
{
    class Hero
    {
        public IDHeroes id;
        public Type controller;
        public Type weapon;
        public Action<GameObject> specifics;

        public Hero(IDHeroes id, Type controller, Type weapon = null, Action<GameObject> specifics = null)
        {
            this.id = id;
            this.controller = controller;
            this.weapon = weapon;
            this.specifics = specifics;
        }
    }

    static readonly Hero[] heroes =
    {
        new Hero(IDHeroes.Archer, typeof(ArcherController), typeof(WeaponArcherController)),
        new Hero(IDHeroes.Assasin, typeof(KnightController), null, hero => Build.Set(hero.GetComponent<KnightController>(), "ghoster", hero.AddComponent<SkeletonGhost>())),
        new Hero(IDHeroes.Cavalry, typeof(CentaurController), typeof(ArrowCentaur)),
        new Hero(IDHeroes.Hit, typeof(RoguesController), typeof(DaggerRoguesController)),
        new Hero(IDHeroes.Marksman, typeof(DwaftHumterController), typeof(BulletHunterController), hero => hero.GetComponent<DwaftHumterController>().objFxS3 = Build.Node("FxS3", hero.transform)),
        new Hero(IDHeroes.Pistolier, typeof(SkeletonController), typeof(DaggerSkeletonController)),
    };

    public const string SKELETON_HERO = "Spine/Heroes/Hero";

    public static void Register()
    {
        foreach (Hero hero in heroes)
        {
            GameObject prefab = HeroPrefab(hero.id, hero.controller, typeof(PublicInfoCharacter));
            if (hero.specifics != null)
                hero.specifics(prefab);
            if (hero.weapon != null)
                WeaponPrefab(DataConfigInGame.HASH_ID_HEROES_WEAPON[(int)hero.id], hero.weapon);
        }
    }

    // Rigidbody2D, BoxCollider2D, the controller, PublicInfoCharacter (or PublicInfoAxe) with its bars, points and layer mask,
    // and a SkeletonAnimation on the placeholder skeleton (attack animations carry the attack event; bones shooter, torso_01, finsh_attack).
    public static GameObject HeroPrefab(IDHeroes id, Type controller, Type publicInfo)
    {
        GameObject hero = Build.Prefab("Prefabs/Heroes/" + id, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SkeletonAnimation), controller, publicInfo);
        hero.tag = StringHelper.TAG_CHARACTER;
        BoxCollider2D box = hero.GetComponent<BoxCollider2D>();
        box.size = new Vector2(0.8f, 1.2f);
        box.offset = new Vector2(0, 0.6f);
        SkeletonAnimation skeleton = hero.GetComponent<SkeletonAnimation>();
        skeleton.skeletonDataAsset = SkeletonData(SKELETON_HERO);

        PublicInfoCharacter info = hero.GetComponent<PublicInfoCharacter>();
        info.objAllHp = Point("AllHp", hero.transform, 0, 1.5f).gameObject;
        info.objFillHp = Build.Node("FillHp", info.objAllHp.transform, typeof(SpriteRenderer));
        info.objAllS3 = Point("AllS3", hero.transform, 0, 1.7f).gameObject;
        info.objFillS3 = Build.Node("FillS3", info.objAllS3.transform);
        info.objFxActiveSkill = Build.Node("FxActiveSkill", hero.transform);
        info.objFxRegenHp = Build.Node("FxRegenHp", hero.transform);
        info.pointAttack1 = Point("PointAttack1", hero.transform, 0, 0.6f);
        info.rangeBoxAttack1 = new Vector2(3, 2);
        info.pointByHit = Point("PointByHit", hero.transform, 0, 0.7f);
        info.rangerBody = 0.5f;
        info.layerAttack = LayerMask.GetMask("Default");
        info.aniSkeleton = skeleton;
        info.imgHpMine = Resources.Load<Sprite>("Sprites/Battle/HpMine");
        info.imgHpTheir = Resources.Load<Sprite>("Sprites/Battle/HpTheir");
        return hero;
    }

    // A projectile: a trigger BoxCollider2D on a Rigidbody2D, with its hit fx and icon.
    public static GameObject WeaponPrefab(int index, Type weapon)
    {
        GameObject prefab = Build.Prefab("Prefabs/Weapons/Weapon" + index, typeof(Rigidbody2D), typeof(BoxCollider2D), weapon);
        BoxCollider2D box = prefab.GetComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(0.4f, 0.2f);
        BaseWeaponController controller = prefab.GetComponent<BaseWeaponController>();
        controller.objFxCollider = Build.Node("FxCollider", prefab.transform);
        controller.objIconWeapon = Build.Node("Icon", prefab.transform);
        return prefab;
    }

    public static Transform Point(string name, Transform parent, float x, float y)
    {
        Transform point = Build.Node(name, parent).transform;
        point.localPosition = new Vector3(x, y, 0);
        return point;
    }

    public static SkeletonDataAsset SkeletonData(string path)
    {
        SkeletonDataAsset data = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        data.name = path;
        data.skeletonJSON = Resources.Load<TextAsset>(path);
        return data;
    }
}
