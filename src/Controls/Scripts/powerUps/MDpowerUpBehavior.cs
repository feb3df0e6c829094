using UnityEngine;

public enum powerUpType {restoreHealth, weaponSet, addLife, bullMode, ghostMode, timeWarp}
