/*
 * Kinds of event flagged as interesting, from Birth to Marathon, numbered from zero.
 */
namespace InterestingEvents
{
    public enum InterestingEventType
    {
        Birth,
        Death,
        Victory,
        Ultimate,
        SpecialAttack,
        Marathon
    }
}
