/*
 * Game-wide events are collected in one static hub: producers call the matching Fire method and
 * every subscribed handler receives the arguments unchanged. The GC events carry the sign-in
 * result, a player photo path, the player's score and rank, and a leaderboard list. The game
 * events carry the mode, and the end event also carries the score and a flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Totoro Mode uygulamasında tüm oyun içi event'ler PGEvents.cs dosyasında bulunmaktadır.
/// </summary>
public static class PGEvents {

    public static event Action<eGameMode> OnGameStart;
    public static event Action<eGameMode, int, bool> OnGameEnd;

    public static event Action<bool> GCAuthentication;// fail or success
    public static event Action<string> GCPlayerPhotoLoaded;
    public static event Action<int, int> GCPlayerScoreLoaded;// score, rank
    public static event Action<List<PGPlayer>> GCLeaderboardLoaded;

    /// <summary>
    /// The null check is needed because raising an event with no subscribers would throw a
    /// NullReferenceException, so firing before anyone subscribes does nothing.
    /// </summary>
    public static void FireGCAuthentication(bool success) {
        if (GCAuthentication != null) { GCAuthentication(success); }
    }

    public static void FireGCPlayerPhotoLoaded(string imagePath) {
        if (GCPlayerPhotoLoaded != null) { GCPlayerPhotoLoaded(imagePath); }
    }

    public static void FireGCPlayerScoreLoaded(int score, int rank) {
        if (GCPlayerScoreLoaded != null) { GCPlayerScoreLoaded(score, rank); }
    }

    public static void FireGCLeaderboardLoaded(List<PGPlayer> players) {
        if (GCLeaderboardLoaded != null) { GCLeaderboardLoaded(players); }
    }

    public static void FireOnGameStart(eGameMode mode) {
        if (OnGameStart != null) { OnGameStart(mode); }
    }
    
    /// <summary>
    /// The goster flag is not read here; each subscriber decides what it means.
    /// </summary>
    public static void FireOnGameEnd(eGameMode mode, int score, bool goster) {
        if (OnGameEnd != null) { OnGameEnd(mode, score, goster); }
    }
    
}
