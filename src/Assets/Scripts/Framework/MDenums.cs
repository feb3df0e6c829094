/*
 * Named mode sets for the scripts; of those shown in use, conditionEffect picks which single
 * action MDswitchInterface runs once its switch condition holds.
 */
using UnityEngine;

public enum FingerTrackerPhase {Began, Moving, Ended}

public enum conditionEffect {PlayAnimation, PlayAudio, Destroy, Deactivate, Activate, Instantiate}

public enum controllMode {OnFoot, Flying, Ball, launched}

public enum effect {Activate, Deactivate, PlaySound, DeactivateCollider, ActivateCollider}

public enum enemyType {Plant, Zombie}

public enum gameType {iOS, Android, Standalone, Game}

public enum sceneType {MainMenu, Game}

public enum textureAligment {upperLeft, upperRight, upperCenter, lowerLeft, lowerRight, lowerCenter, middleLeft, middleRight, middleCenter}
