/*
 * Asset that names the animation to play for each character state and attack, plus a scene
 * ordering value; idle has no initializer, so it holds the NameAni zero value.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "AniCharacter.asset", menuName = "ScriptableObject/DataAniCharacter")]
public class DataAniCharacter : ScriptableObject
{
    public NameAni idle;
    public NameAni move = NameAni.move;
    public NameAni ready = NameAni.appear;
    public NameAni run = NameAni.run;
    public NameAni die = NameAni.die;
    public NameAni win = NameAni.win;

    public NameAni attack1 = NameAni.attack1;
    public NameAni attack2 = NameAni.attack2;

    public NameAni attack3 = NameAni.attack3;
    public int orderInScene = 0;
    public int testVL = 0;
}
