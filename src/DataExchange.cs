/*
 * Serializable holder for one integer array, exchangeBoard.
 */
using System;

[Serializable]
public class DataExchange
{
    public int[] exchangeBoard;
}
