/*
 * Register walks the heroes table and builds a hero prefab for each row, with the shared body,
 * bars and skeleton, then runs the row's optional hero hook. If the row names a weapon type, it
 * also builds a weapon prefab and runs the row's optional weapon hook. Hooks receive the built
 * object and change only what differs, such as flying bodies, trigger boxes in front of the hero,
 * fx nodes or gravity. After the table, three objects outside it are built: the ice shard, the ice
 * block and the green spider explosion. Point and SkeletonData are public and are used by the
 * other builders too.
 */
using System;
using Spine.Unity;
using Spine.Unity.Modules;
using UnityEngine;

// The hero prefabs (DataResourceInGame.listPrefabHeroes, by DataConfig.HASH_ID_HEORES) and their weapon prefabs
// (listPrefabWeapons, by DataConfigInGame.HASH_ID_HEROES_WEAPON): one row per hero, the common parts built alike.
public static class HeroPrefabs
{
    /// <summary>
    /// One table row: the id names the prefab path, and controller and publicInfo are component
    /// types added to the hero. weapon is null for heroes with no weapon prefab, and each hook runs
    /// right after its prefab is built.
    /// </summary>
    class Hero
    {
        public IDHeroes id;
        public Type controller;
        public Type weapon;
        public Action<GameObject> specifics;
        public Action<GameObject> weaponSpecifics;
        public string skeleton;
        public Type publicInfo;

        public Hero(IDHeroes id, Type controller, Type weapon = null, Action<GameObject> specifics = null,
            Action<GameObject> weaponSpecifics = null, string skeleton = SKELETON_HERO, Type publicInfo = null)
        {
            this.id = id;
            this.controller = controller;
            this.weapon = weapon;
            this.specifics = specifics;
            this.weaponSpecifics = weaponSpecifics;
            this.skeleton = skeleton;
            // A null publicInfo falls back to PublicInfoCharacter. Character reads the info back
            // as PublicInfoCharacter, so any type passed here must be that type or derive from it,
            // or that read returns null.
            this.publicInfo = publicInfo ?? typeof(PublicInfoCharacter);
        }
    }

    /// <summary>
    /// Arguments are positional in the order id, controller, weapon, hero hook, weapon hook,
    /// skeleton, info type, so rows that skip one pass null or use a named argument. For example,
    /// BossMelee passes null as its hero hook, ToxicSpider as its weapon hook and the combo
    /// skeleton.
    /// </summary>
    static readonly Hero[] heroes =
    {
        new Hero(IDHeroes.Archer, typeof(ArcherController), typeof(WeaponArcherController)),
        new Hero(IDHeroes.Assasin, typeof(KnightController), null, hero => Build.Set(hero.GetComponent<KnightController>(), "ghoster", hero.AddComponent<SkeletonGhost>())),
        new Hero(IDHeroes.Cavalry, typeof(CentaurController), typeof(ArrowCentaur)),
        new Hero(IDHeroes.Hit, typeof(RoguesController), typeof(DaggerRoguesController)),
        new Hero(IDHeroes.Marksman, typeof(DwaftHumterController), typeof(BulletHunterController), hero => hero.GetComponent<DwaftHumterController>().objFxS3 = Build.Node("FxS3", hero.transform)),
        new Hero(IDHeroes.Pistolier, typeof(SkeletonController), typeof(DaggerSkeletonController)),
        new Hero(IDHeroes.Dragon, typeof(HumanWarriorController)),
        new Hero(IDHeroes.BossMelee, typeof(SpiderController), typeof(WeaponToxicSpider), null, ToxicSpider, SKELETON_COMBO),
        new Hero(IDHeroes.BarbedArcher, typeof(SpearGirlController), typeof(WeaponSpearController), null, Spear),
        new Hero(IDHeroes.BlazeBreath, typeof(DragonBabyController), null, hero => Flyer(hero).GetComponent<DragonBabyController>().objFxs3 = Build.Node("FxS3", hero.transform), skeleton: SKELETON_FLYER),
        new Hero(IDHeroes.CatapultMage, typeof(BomberController), typeof(WeaponBomberController)),
        new Hero(IDHeroes.DragonWarrior, typeof(GolemController), null, Golem),
        new Hero(IDHeroes.Executioner, typeof(AxeController), null, ThrowAxe, publicInfo: typeof(PublicInfoAxe)),
        new Hero(IDHeroes.Fire, typeof(SkyMageController), null, SkyMage, skeleton: SKELETON_COMBO),
        new Hero(IDHeroes.Lightning, typeof(MiniThorController), typeof(RocketMiniThorController), null, RocketMiniThor),
        new Hero(IDHeroes.LightningAssasin, typeof(BatController), typeof(BatWeaponController), hero => Flyer(hero), NoGravity, SKELETON_FLYER),
        new Hero(IDHeroes.MusketInfantry, typeof(ChampionController), null, Champion, skeleton: SKELETON_CHAMPION),
        new Hero(IDHeroes.Pirates, typeof(IronManController), typeof(RocketIronMan), hero => hero.GetComponent<IronManController>().transPosS3 = Point("PosS3", hero.transform, 0, 0.6f), skeleton: SKELETON_IRON_MAN),
        new Hero(IDHeroes.MinionMelee, typeof(SpiderGreenController), typeof(BulletSpiderGreen)),
        new Hero(IDHeroes.MinionSniper, typeof(WolfKnightController)),
        new Hero(IDHeroes.BossSniper, typeof(GreatHornController), null, GreatHorn),
        new Hero(IDHeroes.Turret01, typeof(ArcaneMageController), typeof(WeaponFlameArcaneMage), null, FlameArcaneMage, SKELETON_MAGE),
        new Hero(IDHeroes.Turret02, typeof(FireMageController), typeof(BallFireMage), null, NoGravity, SKELETON_MAGE),
        new Hero(IDHeroes.Turret03, typeof(FrozenKingController), typeof(WeaponS3KingFrozenController), FrozenKing, IceZone),
        new Hero(IDHeroes.Turret04, typeof(OrgeCannonController)),
    };

    /// <summary>
    /// Default skeleton for rows and callers that name none.
    /// </summary>
    public const string SKELETON_HERO = "Spine/Heroes/Hero";
    const string SKELETON_COMBO = "Spine/Heroes/Combo";
    const string SKELETON_FLYER = "Spine/Heroes/Flyer";
    const string SKELETON_MAGE = "Spine/Heroes/Mage";
    const string SKELETON_CHAMPION = "Spine/Heroes/Champion";
    const string SKELETON_IRON_MAN = "Spine/Heroes/IronMan";

    public static void Register()
    {
        foreach (Hero hero in heroes)
        {
            // Each prefab path is Prefabs/Heroes/ followed by the enum member's name, so renaming
            // an IDHeroes member renames its prefab.
            GameObject prefab = HeroPrefab(hero.id, hero.controller, hero.publicInfo, hero.skeleton);
            if (hero.specifics != null)
                hero.specifics(prefab);
            if (hero.weapon != null)
            {
                // The weapon index is looked up in HASH_ID_HEROES_WEAPON by the hero's enum value,
                // so every row with a weapon needs an entry there for its id.
                GameObject weapon = WeaponPrefab(DataConfigInGame.HASH_ID_HEROES_WEAPON[(int)hero.id], hero.weapon);
                if (hero.weaponSpecifics != null)
                    hero.weaponSpecifics(weapon);
            }
        }
        // These three are not keyed by hero id; each path is Obj followed by a TYPE_OBJ_IN_GAME
        // value.
        IceShard();
        IceBlock();
        Build.Prefab("Prefabs/ObjInGame/Obj" + (int)TYPE_OBJ_IN_GAME.EXPLOSION_SPIDER_GREEN, typeof(ExplosionGreenSpider));
    }

    // Rigidbody2D, BoxCollider2D, the controller, PublicInfoCharacter (or PublicInfoAxe) with its bars, points and layer mask,
    // and a SkeletonAnimation on the placeholder skeleton (attack animations carry the attack event; bones shooter, torso_01, finsh_attack).
    public static GameObject HeroPrefab(IDHeroes id, Type controller, Type publicInfo, string skeletonPath = SKELETON_HERO)
    {
        return Character("Prefabs/Heroes/" + id, controller, publicInfo, skeletonPath);
    }

    static GameObject Character(string path, Type controller, Type publicInfo, string skeletonPath = SKELETON_HERO)
    {
        // The 0.8 by 1.2 box is raised by half its height, so it stands on the origin and its top
        // is at y = 1.2.
        GameObject hero = Build.Prefab(path, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SkeletonAnimation), controller, publicInfo);
        hero.tag = StringHelper.TAG_CHARACTER;
        BoxCollider2D box = hero.GetComponent<BoxCollider2D>();
        box.size = new Vector2(0.8f, 1.2f);
        box.offset = new Vector2(0, 0.6f);
        SkeletonAnimation skeleton = hero.GetComponent<SkeletonAnimation>();
        skeleton.skeletonDataAsset = SkeletonData(skeletonPath);

        // The info is read as PublicInfoCharacter whatever publicInfo type was added, so a derived
        // type gets the same setup.
        PublicInfoCharacter info = hero.GetComponent<PublicInfoCharacter>();
        // The hp bar is placed at 1.5 and the skill bar at 1.7, just above the 1.2 high box; Flyer
        // moves them to 2.9 and 3.1.
        info.objAllHp = Point("AllHp", hero.transform, 0, 1.5f).gameObject;
        info.objFillHp = Build.Node("FillHp", info.objAllHp.transform, typeof(SpriteRenderer));
        info.objAllS3 = Point("AllS3", hero.transform, 0, 1.7f).gameObject;
        info.objFillS3 = Build.Node("FillS3", info.objAllS3.transform);
        info.objFxActiveSkill = Build.Node("FxActiveSkill", hero.transform);
        info.objFxRegenHp = Build.Node("FxRegenHp", hero.transform);
        info.pointAttack1 = Point("PointAttack1", hero.transform, 0, 0.6f);
        // The first attack box is 3 by 2; Flyer raises its height to 3.2.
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
        return Projectile("Prefabs/Weapons/Weapon" + index, weapon);
    }

    static GameObject Projectile(string path, Type weapon)
    {
        // The weapon component is read back as BaseWeaponController, so every weapon type passed
        // in must derive from it, or controller is null and the next line throws.
        GameObject prefab = Build.Prefab(path, typeof(Rigidbody2D), typeof(BoxCollider2D), weapon);
        BoxCollider2D box = prefab.GetComponent<BoxCollider2D>();
        // A 0.4 by 0.2 trigger, centred on the origin because no offset is set.
        box.isTrigger = true;
        box.size = new Vector2(0.4f, 0.2f);
        BaseWeaponController controller = prefab.GetComponent<BaseWeaponController>();
        controller.objFxCollider = Build.Node("FxCollider", prefab.transform);
        controller.objIconWeapon = Build.Node("Icon", prefab.transform);
        return prefab;
    }

    // A flying hero stays at its spawn height with its body, hit point, attack box and bars up in the air (bones in Flyer.json).
    static GameObject Flyer(GameObject hero)
    {
        // Every vertical position is raised: the box centre goes from 0.6 to 2.2, the hit point
        // from 0.7 to 2.2, the attack point from 0.6 to 1.6, and the bars from 1.5 and 1.7 to 2.9
        // and 3.1.
        hero.GetComponent<Rigidbody2D>().gravityScale = 0;
        BoxCollider2D box = hero.GetComponent<BoxCollider2D>();
        box.size = new Vector2(0.8f, 0.8f);
        box.offset = new Vector2(0, 2.2f);
        PublicInfoCharacter info = hero.GetComponent<PublicInfoCharacter>();
        info.pointByHit.localPosition = new Vector3(0, 2.2f, 0);
        info.pointAttack1.localPosition = new Vector3(0, 1.6f, 0);
        info.rangeBoxAttack1 = new Vector2(3, 3.2f);
        info.objAllHp.transform.localPosition = new Vector3(0, 2.9f, 0);
        info.objAllS3.transform.localPosition = new Vector3(0, 3.1f, 0);
        // Returns the same object so a hook can chain on it, as the BlazeBreath row does.
        return hero;
    }

    // Makes the node's box a trigger a body's height in front of it (the offset turns with its scale; a negative length: its art faces +x).
    static BoxCollider2D TriggerBox(GameObject node, float length, float y)
    {
        // Example: length 2.4 with y 0.6 gives a 2.4 by 1.2 box at offset (-1.2, 0.6), while
        // length -2.5 gives width 2.5 at offset (1.25, y), on the opposite side.
        BoxCollider2D box = node.GetComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(Math.Abs(length), 1.2f);
        box.offset = new Vector2(-length / 2, y);
        return box;
    }

    static GameObject Fx(string name, Transform parent)
    {
        // Fx nodes start inactive, and the node is returned so the caller can store it on its
        // controller.
        GameObject fx = Build.Node(name, parent);
        fx.SetActive(false);
        return fx;
    }

    static void ThrowAxe(GameObject hero)
    {
        // The axe's hit box reaches 2.4 in front at height 0.6. The Executioner row adds
        // PublicInfoAxe as its info type, which is why the GetComponent here finds it.
        GameObject axe = Build.Node("ThrowAxe", hero.transform, typeof(BoxCollider2D), typeof(WeaponAxeController));
        TriggerBox(axe, 2.4f, 0.6f);
        hero.GetComponent<PublicInfoAxe>().transAttackThrowAxe = axe.transform;
    }

    static void SkyMage(GameObject hero)
    {
        GameObject beam = Build.Node("WeaponSkyMage", hero.transform, typeof(BoxCollider2D), typeof(WeaponSkyMageController));
        WeaponSkyMageController weapon = beam.GetComponent<WeaponSkyMageController>();
        // The beam's trigger is 3.5 long; the weapon keeps that box, and the controller keeps the
        // weapon.
        weapon.box2D = TriggerBox(beam, 3.5f, 0.6f);
        hero.GetComponent<SkyMageController>().weaponController = weapon;
    }

    static void GreatHorn(GameObject hero)
    {
        GameObject horn = Build.Node("WeaponGreatHorn", hero.transform, typeof(BoxCollider2D), typeof(WeaponGreatHornController));
        TriggerBox(horn, 2, 0.6f);
        horn.SetActive(false);
        hero.GetComponent<GreatHornController>().weaponGreatHornController = horn.GetComponent<WeaponGreatHornController>();
    }

    static void Golem(GameObject hero)
    {
        GolemController golem = hero.GetComponent<GolemController>();
        // Both S3 fx start hidden through Fx, and the S3 attack point sits at the same height as
        // PointAttack1.
        golem.objFxPowerS3 = Fx("FxPowerS3", hero.transform);
        golem.objFxExplosionS3 = Fx("FxExplosionS3", hero.transform);
        golem.pointAttackS3 = Point("PointAttackS3", hero.transform, 0, 0.6f);
    }

    static void Champion(GameObject hero)
    {
        ChampionController champion = hero.GetComponent<ChampionController>();
        champion.objS3 = Fx("S3", hero.transform);
        champion.objFxPrepareS2 = Fx("FxPrepareS2", hero.transform);
    }

    // The ice shards of the short attack start from these points over the king's head.
    static void FrozenKing(GameObject hero)
    {
        FxS3StaticController fx = Build.Add<FxS3StaticController>("FxS3Static", hero.transform);
        for (int i = 0; i < 3; i++)
            fx.listTransFX.Add(Point("Fx" + i, fx.transform, 0.6f * (i - 1), 2.5f - 0.3f * Math.Abs(i - 1)));
        hero.GetComponent<FrozenKingController>().objFxS3Static = fx;
    }

    // The frozen zone of the special: no body of its own to fall, a hit box in front of the king.
    static void IceZone(GameObject weapon)
    {
        weapon.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        // The zone's hit box is 3 long, sitting in front at height 0.6.
        TriggerBox(weapon, 3, 0.6f);
    }

    // The poison of the spider's special: the hit box is a child, the root has no hit box of its own.
    static void ToxicSpider(GameObject weapon)
    {
        weapon.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        // The root's own box is disabled; the CheckCollision child gets the active trigger and a
        // link back to the weapon.
        weapon.GetComponent<BoxCollider2D>().enabled = false;
        WeaponToxicSpider toxic = weapon.GetComponent<WeaponToxicSpider>();
        toxic.transFx = Build.Node("Fx", weapon.transform).transform;
        GameObject check = Build.Node("CheckCollision", weapon.transform, typeof(BoxCollider2D), typeof(WeaponCheckCollision));
        // A negative length puts the box on the +x side: width 2.5 at offset (1.25, -0.3).
        TriggerBox(check, -2.5f, -0.3f);
        check.GetComponent<WeaponCheckCollision>().weaponToxic = toxic;
    }

    static void NoGravity(GameObject weapon)
    {
        // Used as the weapon hook for the bat and fire mage weapons, so gravity does not pull
        // those projectiles down.
        weapon.GetComponent<Rigidbody2D>().gravityScale = 0;
    }

    // The spear state aims with a gravity of 18.6.
    static void Spear(GameObject weapon)
    {
        // Gravity scale multiplies the project's 2D gravity: 18.6 / 9.81 is about 1.9, which gives
        // 18.6 only while the project keeps the default gravity of 9.81.
        weapon.GetComponent<Rigidbody2D>().gravityScale = 18.6f / 9.81f;
        WeaponSpearController spear = weapon.GetComponent<WeaponSpearController>();
        // The sprite renderer is added to the Icon node that Projectile created, so this hook only
        // works after WeaponPrefab has built the weapon.
        spear.iconWeapon = spear.objIconWeapon.AddComponent<SpriteRenderer>();
        spear.spriteS1 = Resources.Load<Sprite>("Sprites/Weapons/SpearS1");
        spear.spriteS3 = Resources.Load<Sprite>("Sprites/Weapons/SpearS3");
    }

    static void FlameArcaneMage(GameObject weapon)
    {
        WeaponFlameArcaneMage flame = weapon.GetComponent<WeaponFlameArcaneMage>();
        flame.objExplosion = Build.Node("Explosion", weapon.transform);
        flame.objTrailWepon = Build.Node("Trail", weapon.transform);
    }

    static void RocketMiniThor(GameObject weapon)
    {
        RocketMiniThorController rocket = weapon.GetComponent<RocketMiniThorController>();
        rocket.objFxS3 = Build.Node("FxS3", weapon.transform);
        rocket.objRocket = Build.Node("Rocket", weapon.transform);
        rocket.objFxS3Trailer = Build.Node("FxS3Trailer", weapon.transform);
    }

    // listObjIngame[WEAPON_S2_KING_FROZEN]: the ice shard of the king's short attack.
    static void IceShard()
    {
        // Built through Projectile like the table's weapons and then made kinematic; its path uses
        // a TYPE_OBJ_IN_GAME value instead of a weapon index.
        GameObject shard = Projectile("Prefabs/ObjInGame/Obj" + (int)TYPE_OBJ_IN_GAME.WEAPON_S2_KING_FROZEN, typeof(WeaponS2KingFrozenController));
        shard.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
    }

    // listObjIngame[ICE_KING_FROZEN]: the ice block left where the king's special kills, a unit with its own health.
    static void IceBlock()
    {
        GameObject ice = Character("Prefabs/ObjInGame/Obj" + (int)TYPE_OBJ_IN_GAME.ICE_KING_FROZEN, typeof(IceFrozenKing), typeof(PublicInfoCharacter));
        // A ShopDataCharacter created at run time gives the block a health of 300; its other
        // fields keep their default values.
        ShopDataCharacter data = ScriptableObject.CreateInstance<ShopDataCharacter>();
        data.health = 300;
        ice.GetComponent<IceFrozenKing>().dataCharacter = data;
    }

    public static Transform Point(string name, Transform parent, float x, float y)
    {
        Transform point = Build.Node(name, parent).transform;
        // The position is local to the parent, so the point moves and flips with the object it
        // belongs to.
        point.localPosition = new Vector3(x, y, 0);
        return point;
    }

    public static SkeletonDataAsset SkeletonData(string path)
    {
        // The asset is created in memory and named after its path. Only skeletonJSON is set, from
        // the text asset at that path, which Resources.Load returns as null if nothing is found
        // there.
        SkeletonDataAsset data = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        data.name = path;
        data.skeletonJSON = Resources.Load<TextAsset>(path);
        return data;
    }
}
