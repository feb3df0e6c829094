/*
 * Comparison modes MDswitchInterface uses to test an incoming switch value.
 */
using UnityEngine;

public enum conditionType{Equal, Lower, Higher, Range}
