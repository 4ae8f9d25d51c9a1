public enum TypeMoveCharacter
{
    GROUND = 0,
    SKY = 1
}
