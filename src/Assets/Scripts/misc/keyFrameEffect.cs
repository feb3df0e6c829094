/*
 * Actions a keyFrame can list; movieManager.runKeyFrame applies each listed action in order.
 */
using UnityEngine;

public enum keyFrameEffect
{
	playAnimation, stopAnimation, playSound, stopSound, showDialog, hideDialog, moveActor, setCamera, setSwitch
}
