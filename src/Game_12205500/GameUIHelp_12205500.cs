/*
 * Game-specific help panel that keeps BaseGameUIHelp's close-button handling unchanged.
 */
using UnityEngine;

namespace Game_12205500
{
    public class GameUIHelp_12205500 : BaseGameUIHelp
    {

    }
}
