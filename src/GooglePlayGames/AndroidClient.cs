/*
 * Delegate for reporting a progress value against an id, answering through a boolean callback.
 */
using System;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);
}
