/*
 * Delegate reporting progress for an ID; success arrives via callback.
 */
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);
}
