/*
 * Makes a fish attack a player's gun. Each frame it compares the fish's mouth position, in
 * fish-parent space, with the gun position. Within 300 units it plays the status 0 animation with
 * auto switch and doubles the fish's speed. While that animation runs, frame 14 shows the player
 * group's boss attack effect and raises speed and depth, and frame 16 lowers depth again. InitData
 * must run before the first LateUpdate.
 */
using UnityEngine;

namespace Game_42000116
{
    public class Fish23AttackGun_42000116 : MonoBehaviour
    {
        Transform _mouthPos;
        Vector3 _gunPos;

        FishAnim_42000116 _animControl;

        Fish_42000116 _fishItem;
        UIPlayerGroup_42000116 _playerGroup;

        bool _isAttacked;

        // Use this for initialization
        void Start()
        {
            _mouthPos = transform.GetChild(2).GetChild(0);
            _animControl = transform.GetChild(0).GetComponent<FishAnim_42000116>();

            _fishItem = GetComponent<Fish_42000116>();
        }

        // Update is called once per frame
        void LateUpdate()
        {
            // _isAttacked is never cleared here, so the distance check runs only until the first
            // attack.
            if (!_isAttacked)
            {
                Vector3 mousePos = GameUIManager_42000116.Instance.Parent_Fish.InverseTransformPoint(_mouthPos.position);
                mousePos.z = 0;
                if (_playerGroup.gameObject.activeSelf)
                {
                    // 90000 is 300 squared, so the attack begins when the mouth is within 300
                    // units of the gun on the x-y plane.
                    if ((_gunPos - mousePos).sqrMagnitude <= 90000)
                    {
                        _animControl.PlayAnim(0, true);
                        _isAttacked = true;
                        _fishItem.ChangeSpeedRate(2f);
                    }
                }
            }
            else
            {
                if (_animControl.IsDeadStatus)
                {
                    // The frame checks run on every LateUpdate. If the animation stays on frame 14
                    // for several render frames, these actions repeat each time.
                    if (_animControl.CurFrame == 14)
                    {
                        _playerGroup.ShowBossJuEAttackEffect();
                        _fishItem.ChangeSpeedRate(2.2f);

                        _fishItem.DepthUpGun();
                    }
                    else if (_animControl.CurFrame == 16)
                    {
                        _fishItem.DepthDownGun(2600);
                    }
                }
            }
        }

        public void InitData(Vector3 gunPos, UIPlayerGroup_42000116 playerGroup)
        {
            _gunPos = gunPos;
            _gunPos.z = 0;
            _playerGroup = playerGroup;
        }
    }
}
