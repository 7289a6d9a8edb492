/*
 * Names five serializable color choices; their integer values follow declaration order, starting
 * at zero.
 */
using System;
[Serializable]
public enum colors_usable
{
    greenish,
    blueish,
    purplish,
    reddish,
    weird,
}
