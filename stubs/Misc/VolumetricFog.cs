// Stand-in for the Volumetric Fog effect asset (the global class VolumetricFog): a component that only keeps the
// colour the game sets; nothing is rendered.
using UnityEngine;

public class VolumetricFog : MonoBehaviour
{
    public Color FogColor;
}
