public enum TypeTakeDamgeColor
{
    CRITCAL = 0
}
