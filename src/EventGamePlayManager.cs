/*
 * Gameplay event hub holding delegate types and delegate fields: one side subscribes handlers and
 * the other invokes them. For example, GameOverView invokes SendNextLevel, SendReloadLevel and
 * SendGoToMainMenu. Init publishes the component as the static instance. Those callers invoke the
 * fields without a null check, so a handler must be attached first.
 */
using UnityEngine;

public class EventGamePlayManager : MonoBehaviour
{
    public static EventGamePlayManager instance;

    public delegate void DelegateEvent();
    public delegate void DelegateInt(int number);
    public delegate void DelegateTwoInt(int number, int index);
    public delegate void DelegateFloat(float number);
    public delegate void DelegateTwoFloat(float current, float total);
    public delegate void DelegateTakeDamage(float damage, TypeTakeDamgeColor typeTakeDamage, Vector3 pos);
    public delegate void DelegateTower(TowerController towerController);

    /// <summary>
    /// Static, unlike the other events, so it is raised without going through instance.
    /// </summary>
    public static DelegateFloat SendUpdateTxtMana;

    public DelegateEvent SendNextLevel;
    public DelegateEvent SendReloadLevel;
    public DelegateEvent SendGoToMainMenu;
    public DelegateEvent SendRequestEndGame;
    public DelegateEvent SendBackGameOver;
    public DelegateEvent SendRequestNextStepTut;
    public DelegateEvent SendRequestStartGame;
    public DelegateEvent SendRequestActiveSkillBuilder;
    public DelegateEvent SendRequestUpgradeMaxMana;

    public DelegateInt SendUpdateStateMana;
    public DelegateInt SendResponseSpawnHeroes;
    public DelegateTwoInt SendUpdateCurrentMaxMana;
    public DelegateTwoInt SendRequestSpawnHeroes;
    public DelegateTwoFloat SendUpdateUISkillBuilder;
    public DelegateTakeDamage sendShowTakeDamage;
    public DelegateTower sendUpdateInfoTower;

    public void Init()
    {
        instance = this;
    }
}
