/*
 * Makes a target marker and the fish's box collider follow a fixed per-frame path. In LateUpdate
 * the animation's current frame indexes a table of local positions, which becomes the marker's
 * local position and the collider center. The collider center swaps axes: table y goes to center y
 * and table x goes to center z. The marker sprite is drawn one depth above the fish widget.
 * HideTarget hides the marker, and GetTargetPos returns its world position.
 */
using UnityEngine;

namespace Game_42000116
{
    public class Fish24TargetControl_42000116 : MonoBehaviour
    {
        FishAnim_42000116 _fishAnim;
        Transform _targetTrans;
        BoxCollider _boxCollider;
        UIWidget _fishWidget;
        UISprite _targetSprite;
        /// <summary>
        /// Holds 50 entries, one per animation frame. Frames past the end of the table leave the
        /// marker and collider where they were.
        /// </summary>
        Vector3[] _posArray ={
                             new Vector3(-90, 24, 0),
                             new Vector3(-97, 17, 0),
                             new Vector3(-101, 12, 0),
                             new Vector3(-102, 8, 0),
                             new Vector3(-100, 5, 0),
                             new Vector3(-96, 5, 0),
                             new Vector3(-88, 5, 0),
                             new Vector3(-79, 8, 0),
                             new Vector3(-64, 13, 0),
                             new Vector3(-46, 20, 0),
                             new Vector3(-26, 28, 0),
                             new Vector3(-10, 33, 0),
                             new Vector3(1, 36, 0),
                             new Vector3(7, 39, 0),
                             new Vector3(13, 42, 0),
                             new Vector3(25, 48, 0),
                             new Vector3(38, 54, 0),
                             new Vector3(54, 60, 0),
                             new Vector3(73, 65, 0),
                             new Vector3(93, 68, 0),
                             new Vector3(113, 68, 0),
                             new Vector3(131, 66, 0),
                             new Vector3(147, 61, 0),
                             new Vector3(160, 56, 0),
                             new Vector3(170, 52, 0),
                             new Vector3(175, 48, 0),
                             new Vector3(176, 47, 0),
                             new Vector3(168, 47, 0),
                             new Vector3(159, 50, 0),
                             new Vector3(147, 53, 0),
                             new Vector3(133, 55, 0),
                             new Vector3(121, 55, 0),
                             new Vector3(111, 55, 0),
                             new Vector3(102, 55, 0),
                             new Vector3(94, 55, 0),
                             new Vector3(86, 55, 0),
                             new Vector3(80, 55, 0),
                             new Vector3(76, 56, 0),
                             new Vector3(74, 57, 0),
                             new Vector3(68, 80, 0),
                             new Vector3(57, 63, 0),
                             new Vector3(41, 65, 0),
                             new Vector3(24, 66, 0),
                             new Vector3(3, 65, 0),
                             new Vector3(-17, 61, 0),
                             new Vector3(-38, 55, 0),
                             new Vector3(-56, 46, 0),
                             new Vector3(-70, 39, 0),
                             new Vector3(-81, 31, 0),
                             new Vector3(-88, 25, 0),
                         };

        // Use this for initialization
        void Start()
        {
            // Expects child 0 to carry the fish animation and the first child of child 1 to carry
            // the marker sprite.
            _boxCollider = GetComponent<BoxCollider>();
            _fishAnim = transform.GetChild(0).GetComponent<FishAnim_42000116>();
            _targetTrans = transform.GetChild(1).GetChild(0);
            _fishWidget = _fishAnim.GetComponent<UIWidget>();
            _targetSprite = _targetTrans.GetComponent<UISprite>();
            // Setting the depth one above the fish widget draws the marker over the fish.
            _targetSprite.depth = _fishWidget.depth + 1;
        }

        // Update is called once per frame
        void Update()
        {

        }

        void LateUpdate()
        {
            if (_fishAnim.CurFrame < _posArray.Length)
            {
                // For example, at frame 2 the marker sits at (-101, 12, 0) and the collider center
                // becomes (0, 12, -101).
                Vector3 targetPos = _posArray[_fishAnim.CurFrame];
                _targetTrans.localPosition = targetPos;
                _boxCollider.center = new Vector3(0, targetPos.y, targetPos.x);
            }
        }

        public void HideTarget()
        {
            _targetTrans.gameObject.SetActive(false);
        }

        /// <summary>
        /// Returns the world position, not the local one, so callers under other parents can
        /// compare against it.
        /// </summary>
        public Vector3 GetTargetPos()
        {
            return _targetTrans.position;
        }
    }
}
