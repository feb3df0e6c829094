/*
 * Weapon lifetimes: MDweapon counts TimeDepend down in seconds and AmmoDepend per bullet, and sets
 * no limit for Infinite.
 */
using UnityEngine;

public enum weaponType {Infinite, TimeDepend, AmmoDepend}
