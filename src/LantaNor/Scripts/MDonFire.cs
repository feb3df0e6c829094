/*
 * Switches a fire effect on and off. turnOn shows every listed renderer, sets each particle
 * system's emission rate to 20, tints the HUD post-process colour and plays SFX, and turnOff
 * undoes each of those steps.
 */
using UnityEngine;

public class MDonFire : MonoBehaviour
{
    public ParticleSystem[] particles;
    public Renderer[] meshes;
    
    public AudioClip SFX;
    
    public void turnOn()
    {
        foreach (Renderer mesh in meshes)
        {
            mesh.enabled = true;
        }
        foreach (ParticleSystem particle in particles)
        {            
            particle.emissionRate = 20;
        }
        
        Color flameColor = new Color(0.5f, 0f, 0.1f, .5f);
        MD3DHUDmanager.Instance.setPPcolor(flameColor);
        
        MDsoundPlayer.Instance.playSound(SFX, -1, null, true, true, 1f);
    }
    
    public void turnOff()
    {
        foreach (Renderer mesh in meshes)
        {
            mesh.enabled = false;
        }
        foreach (ParticleSystem particle in particles)
        {            
            particle.emissionRate = 0;
        }
        
        // The tint is reset only when MDpauseShout.Instance.canChangeRate is true, so a turnOff at
        // any other time leaves the flame tint on screen.
        if(MDpauseShout.Instance.canChangeRate)
        {
            MD3DHUDmanager.Instance.resetPPcolor();
        }
        
        MDsoundPlayer.Instance.stopSound(SFX);
    }
}
