/*
 * A ReactEvent carrying only the hero GameObject the sender assigns.
 */
using React;
using UnityEngine;

public class ShowActionCameraEvent : ReactEvent
{
    public GameObject HeroGameObject;
}
