/*
 * A ReactEvent carrying two integer ids, inGameId and SkillId, from the sender.
 */
using React;

public class SkillFinishedEvent : ReactEvent
{
    public int inGameId;
    public int SkillId;
}
