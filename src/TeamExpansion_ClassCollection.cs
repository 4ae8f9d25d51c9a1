namespace TeamExpansion_ClassCollection
{
}
