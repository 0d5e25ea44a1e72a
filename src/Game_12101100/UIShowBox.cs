/*
 * Modal message box that shows text and wires a confirm action, and optionally a cancel action, to
 * NGUI button events. Each ShowBoxMsg variant picks either the Copy or the OK button as the active
 * confirm button and hooks an after-trigger callback that destroys the box. The variants differ in
 * cancel wiring and rotation.
 */
using UnityEngine;

/***************UIShowBox********
*弹出框面板
*
*****************************************/
namespace Game_12101100
{
    public class UIShowBox : MonoBehaviour {
        public UILabel UILbl_NoteMsg;
        public UIButton UIBtn_Close;
        public UIButton UIBtn_Cancel;
        public UIButton UIBtn_BlackClose;
        public NGUIButtonEvent NGUIBtn_OK;
        public NGUIButtonEvent NGUIBtn_Cancel;
        public NGUIButtonEvent NGUIBtn_Copy;
        /// <summary>
        /// The confirm button chosen by the last ShowBoxMsg call: Copy when requested and assigned,
        /// OK otherwise.
        /// </summary>
        NGUIButtonEvent current_Btn;
        void Start () {
            // Start only adds the font component and wires the close button; the text and actions
            // come from a later ShowBoxMsg call.
            gameObject.AddComponent<AssignDefaultFont>();		
            EventDelegate.Set(UIBtn_Close.onClick,OnBtnClosePress);
        }

        public void ShowBoxMsg(string msg, NGUIButtonEvent.ButtonEvent confirmEvent, NGUIButtonEvent.ButtonEvent cancelEvent, bool isOnlyConfirm,bool isCopyBtn=false,bool isRotate=false)
        {
            // When isCopyBtn is true but NGUIBtn_Copy is unassigned, the OK button is used, and
            // its active state is left unchanged by this branch.
            if (isCopyBtn)
            {
                if (NGUIBtn_Copy != null)
                {
                    NGUIBtn_Copy.gameObject.SetActive(true);
                    NGUIBtn_OK.gameObject.SetActive(false);
                    current_Btn = NGUIBtn_Copy;
                }
                else {
                    current_Btn = NGUIBtn_OK;
                }
            }
            else {
                if (NGUIBtn_Copy)
                {
                    NGUIBtn_Copy.gameObject.SetActive(false);
                }
                NGUIBtn_OK.gameObject.SetActive(true);
                current_Btn = NGUIBtn_OK;
            }

            if (isRotate)
            {
                // isRotate turns the box 90° about Z; otherwise the rotation is reset, so a reused
                // box does not keep an earlier turn.
                transform.localEulerAngles = new Vector3(0, 0, 90);
            }
            else {
                transform.localEulerAngles = Vector3.zero;
            }

            current_Btn.OnActived = confirmEvent;
            // Only this overload sets a cancel action, and it does so only when a cancel button is
            // assigned.
            if (NGUIBtn_Cancel != null)
            {
                NGUIBtn_Cancel.OnActived = cancelEvent;
            }
            // After the confirm button triggers, this callback destroys the box, so the box cannot
            // be reused after a confirm.
            current_Btn.OnTriggerActivedAfter = () => 
            { 
                OnBtnClosePress(); 
                return; 
            };
            UILbl_NoteMsg.text = msg;  
            // isOnlyConfirm hides the close button; a false value does not turn it back on.
            if (isOnlyConfirm) {
                UIBtn_Close.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Same as the first ShowBoxMsg but with no cancel action and no rotation change.
        /// </summary>
        public void ShowBoxMsg1(string msg, NGUIButtonEvent.ButtonEvent confirmEvent,  bool isOnlyConfirm, bool isCopyBtn=false) {
            if (isCopyBtn)
            {
                current_Btn = NGUIBtn_OK;
                if (NGUIBtn_Copy != null)
                {
                    current_Btn = NGUIBtn_Copy;
                    NGUIBtn_Copy.gameObject.SetActive(true);
                    NGUIBtn_OK.gameObject.SetActive(false);
                }
            }
            else {
                if (NGUIBtn_Copy)
                {
                    NGUIBtn_Copy.gameObject.SetActive(false);
                }
                NGUIBtn_OK.gameObject.SetActive(true);
                current_Btn = NGUIBtn_OK;
            }
            current_Btn.OnActived = confirmEvent; 
            current_Btn.OnTriggerActivedAfter = () =>
            {
                OnBtnClosePress();
                return;
            };
            
            UILbl_NoteMsg.text = msg;  
            if (isOnlyConfirm) {
                UIBtn_Close.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Same as the first ShowBoxMsg but with no cancel action; NGUIBtn_Cancel keeps any earlier
        /// action.
        /// </summary>
        public void ShowBoxMsg(string msg, NGUIButtonEvent.ButtonEvent confirmEvent, bool isOnlyConfirm, bool isCopyBtn = false,bool isRotate=false)
        {
            if (isCopyBtn)
            {
                if (NGUIBtn_Copy != null)
                {
                    NGUIBtn_Copy.gameObject.SetActive(true);
                    NGUIBtn_OK.gameObject.SetActive(false);
                    current_Btn = NGUIBtn_Copy;
                }
                else {
                    current_Btn = NGUIBtn_OK;
                }
            }
            else {
                if (NGUIBtn_Copy)
                {
                    NGUIBtn_Copy.gameObject.SetActive(false);
                }
                
                NGUIBtn_OK.gameObject.SetActive(true);
                current_Btn = NGUIBtn_OK;
            }
            
            if (isRotate)
            {
                transform.localEulerAngles = new Vector3(0, 0, 90);
            }
            else {
                transform.localEulerAngles = Vector3.zero;
            }
            
            current_Btn.OnActived = confirmEvent;
            current_Btn.OnTriggerActivedAfter = () => 
            { 
                OnBtnClosePress(); 
                return; 
            };
            UILbl_NoteMsg.text = msg;  
            if (isOnlyConfirm) {
                UIBtn_Close.gameObject.SetActive(false);
            }
        }

        
        public void OnBtnClosePress()
        {
            Debug.LogError("OnBtnClosePress");
            // Destroys the whole box object, and with it every button and callback set up by
            // ShowBoxMsg.
            Destroy(gameObject);
        }
    }
}
