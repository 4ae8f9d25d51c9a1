/*
 * Serializable record that pairs a passive id with a parameter and a skill value.
 */
using System;

[Serializable]
public class ParameterActiveSkill
{
    public string idPassive;
    public float parameter;
    public float valueSkill;
}
