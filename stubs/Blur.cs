// Stand-in for the Standard Assets' Blur image effect: a component that can be switched off.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Blur : MonoBehaviour
    {
    }
}
