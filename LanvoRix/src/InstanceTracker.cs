/*
 * Keeps weak references to registered objects so a diagnostic check can count which of them
 * survive garbage collection, without keeping them alive itself. Register appends to a shared list
 * under a lock, the two properties return snapshots taken under that lock, and CheckLiveObjects
 * forces a full collection before counting and logging the survivors. Entries are never removed,
 * so the list and Total only grow.
 */
namespace LanvoRix;

// =============================================================================
public static class InstanceTracker
{
    // ------------------------------------------------------------------------
    public static void
    Register(
        object obj)
    {
        lock (_instances)
        {
            // The weak reference lets obj be collected while still listed; registering the same
            // object twice adds two entries that are counted separately.
            _instances.Add(new WeakReference(obj));
        }
    }

    // ------------------------------------------------------------------------
    public static IEnumerable<object>
    LiveObjects
    {
        get
        {
            lock (_instances)
            {
                // ToList runs inside the lock, and the returned list holds strong references, so
                // those objects stay alive while the caller keeps it.
                return _instances
                    .Select(wr => wr.Target)
                    .Where(o => o != null)
                    .ToList()!;
            }
        }
    }

    // ------------------------------------------------------------------------
    public static IEnumerable<WeakReference>
    LiveObjectsByWeakReference
    {
        get
        {
            lock (_instances)
            {
                // Register never adds null, so this returns every reference, dead ones included;
                // callers must check IsAlive themselves.
                return _instances
                    .Where(o => o != null)
                    .ToList()!;
            }
        }
    }

    // ------------------------------------------------------------------------
    private static readonly List<WeakReference> _instances = [];

    // ------------------------------------------------------------------------
    public static async Task<(string? TargetName, int Total, int Alive, int TargetAlive)>
    CheckLiveObjects(
        string? targetName = null)
    {
        // A value of -1 tells the caller that the exception happened before that count was taken.
        int total = -1, alive = -1, targetAlive = -1;

        try
        {
            // The collect, finalize, collect sequence also reclaims objects that were released
            // only by finalizers, so they are not counted as alive.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            targetName = targetName?.Trim();
            // This matches Type.Name, which has no namespace; for example, "LanvoRix.Foo" becomes
            // "Foo".
            if (targetName?.Contains('.') == true)
            {
                var parts = targetName.Split('.', StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 0)
                {
                    targetName = parts[^1];
                }
            }

            lock (_instances)
            {
                total = _instances.Count;
                alive = _instances.Count(wr => wr.IsAlive);
                targetAlive = 0;

                LogUtil.AddLog($"Total: {total:N0} / Alive: {alive:N0}"
                    , LogType.DEBUG);

                var snapshot = _instances.ToList();
                for (int i = 0; i < snapshot.Count; i++)
                {
                    var wr = snapshot[i];
                    if (wr?.IsAlive == true)
                    {
                        // IsAlive and Target are read separately, so an object collected in
                        // between gives a null name that never matches.
                        var name = wr.Target?.GetType().Name;
                        LogUtil.AddLog($"! Alive: " + name, LogType.DEBUG);

                        if (targetName is not null && name == targetName)
                        {
                            targetAlive++;
                        }
                    }
                }
            }

            return (targetName, total, alive, targetAlive);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}"
                , LogType.ERROR);
            return (targetName, total, alive, targetAlive);
        }
    }
}
