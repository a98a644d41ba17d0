/*
 * A ReactEvent whose single payload is a hero GameObject reference.
 */
using React;
using UnityEngine;

public class ShowSkillCameraEvent : ReactEvent
{
    public GameObject HeroGameObject;
}
