// Stand-in for the missing desk skin 112 that UIDesk_113 builds on: skin 112 reuses the 111 panels (as Hall_GroupPanel_112 does).
using UnityEngine;

public class UIDesk_112 : UIDesk_111
{
}
