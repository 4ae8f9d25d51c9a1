/*
 * Keeps per-id pools of character controllers, weapon controllers and plain game objects. Each
 * Spawn method reuses a pooled instance when one exists, otherwise it instantiates the matching
 * prefab under this transform, and then it activates the object. Awake sets the static instance
 * and the cached transform. Init must run before SpawnCharacter or SpawnWeapon needs a new
 * instance, because it loads the resource table they read.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolManager : MonoBehaviour
{
    public static ObjectPoolManager instance;

    public Dictionary<int, ObjectPool<BaseCharacterController>> dicPoolCharacter = new Dictionary<int, ObjectPool<BaseCharacterController>>();
    public Dictionary<int, ObjectPool<BaseWeaponController>> dicPoolWeapon = new Dictionary<int, ObjectPool<BaseWeaponController>>();
    public Dictionary<int, ObjectPool<GameObject>> dicPoolObjectInGame = new Dictionary<int, ObjectPool<GameObject>>();

    private DataResourceInGame dataResourceInGame;
    private Transform mTrans;

    private void Awake()
    {
        instance = this;
        mTrans = transform;
    }

    /// <summary>
    /// Creates empty pools for the given hero ids and caches the resource table; no objects are
    /// instantiated here.
    /// </summary>
    public void Init(List<int> listIdHeroes)
    {
        dataResourceInGame = DataController.Instance.dataResourceIngame;
        for (int i = 0; i < listIdHeroes.Count; i++)
        {
            GetPool(dicPoolCharacter, listIdHeroes[i]);
        }
    }

    public BaseCharacterController SpawnCharacter(int idCharacter)
    {
        BaseCharacterController character = GetPool(dicPoolCharacter, idCharacter).Get();
        if (character == null)
        {
            // The character id is mapped through HASH_ID_HEORES to a prefab index. InitConstant
            // runs only on fresh instances, so pooled ones keep the setup they got when first
            // created.
            GameObject prefab = dataResourceInGame.listPrefabHeroes[DataConfig.HASH_ID_HEORES[idCharacter]];
            character = Instantiate(prefab, mTrans).GetComponent<BaseCharacterController>();
            character.InitConstant(idCharacter);
        }
        character.gameObject.SetActive(true);
        return character;
    }

    public BaseWeaponController SpawnWeapon(int idCharacter)
    {
        BaseWeaponController weapon = GetPool(dicPoolWeapon, idCharacter).Get();
        if (weapon == null)
        {
            GameObject prefab = dataResourceInGame.listPrefabWeapons[DataConfigInGame.HASH_ID_HEROES_WEAPON[idCharacter]];
            weapon = Instantiate(prefab, mTrans).GetComponent<BaseWeaponController>();
            weapon.InitConstant(idCharacter);
        }
        weapon.gameObject.SetActive(true);
        return weapon;
    }

    public GameObject SpawnObjInGame(int typeObj, DataResourceInGame dataResource)
    {
        GameObject obj = GetPool(dicPoolObjectInGame, typeObj).Get();
        if (obj == null)
        {
            // Here typeObj indexes listObjIngame directly with no hash lookup, and the resource
            // table comes from the caller rather than from Init.
            obj = Instantiate(dataResource.listObjIngame[typeObj], mTrans);
        }
        obj.SetActive(true);
        return obj;
    }

    public GameObject SpawnObjInGame(TYPE_OBJ_IN_GAME typeObj, DataResourceInGame dataResource)
    {
        return SpawnObjInGame((int)typeObj, dataResource);
    }

    /// <summary>
    /// Creates and registers an empty pool the first time an id is seen, so every Spawn call has a
    /// pool to ask.
    /// </summary>
    private ObjectPool<T> GetPool<T>(Dictionary<int, ObjectPool<T>> dicPool, int id) where T : Object
    {
        ObjectPool<T> pool;
        if (!dicPool.TryGetValue(id, out pool))
        {
            pool = new ObjectPool<T>();
            dicPool.Add(id, pool);
        }
        return pool;
    }
}
