/*
 * Serializable record of a player's leaderboard state; PlayerId and AccessKey start as empty
 * strings rather than null until they are assigned.
 */
using UnityEngine;
using SelmeZa;
using System;

/// <summary>
/// Persistent storage class for leaderboard info (unique player id, currency, difficulty)
/// </summary>
[Serializable]
public class LeaderboardStorage
{
    public int CurrencyType;
    public LeaderboardDetail Leaderboard;
    public string PlayerId = String.Empty;
    public string AccessKey = String.Empty;
}
