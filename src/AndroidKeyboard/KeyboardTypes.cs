/*
 * Names the integer codes for an Android soft keyboard: how the window adjusts to it, and which
 * input type a field asks for. An input type is built by OR-ing one class, one variation and any
 * flags.
 */
namespace AndroidKeyboard
{
    public enum InputAdjustType : int
    {
        SOFT_INPUT_ADJUST_PAN = 0,
        SOFT_INPUT_ADJUST_RESIZE = 1,
    }

    public enum KeyboardClass : int
    {
        /// <summary>
        /// Classes sit in the low four bits and combine with the other enums, e.g. TYPE_CLASS_TEXT
        /// (1) | TYPE_TEXT_VARIATION_PASSWORD (128) gives 129, and TYPE_CLASS_NUMBER (2) | SIGNED
        /// (4096) | DECIMAL (8192) gives 12290.
        /// </summary>
        TYPE_CLASS_TEXT = 1,
        TYPE_CLASS_NUMBER = 2,
        TYPE_CLASS_PHONE = 3,
        TYPE_CLASS_DATETIME = 4,
    }

    public enum TYPE_DATETIME_VARIATION : int
    {
        TYPE_DATETIME_VARIATION_NORMAL = 0,
        TYPE_DATETIME_VARIATION_DATE = 16,
        TYPE_DATETIME_VARIATION_TIME = 32,
    }

    public enum TYPE_NUMBER_FLAG : int
    {
        None = 0,
        TYPE_NUMBER_FLAG_SIGNED = 4096,
        TYPE_NUMBER_FLAG_DECIMAL = 8192,
        /// <summary>
        /// Shares 0 with None, so a zero value reads as either name.
        /// </summary>
        TYPE_NUMBER_VARIATION_NORMAL = 0,
        TYPE_NUMBER_VARIATION_PASSWORD = 16,
    }

    public enum TYPE_TEXT_FLAG : int
    {
        None = 0,
        /// <summary>
        /// Each flag is a single bit from 4096 up to 524288, so flags stack with each other and
        /// with a class and variation without overlapping.
        /// </summary>
        TYPE_TEXT_FLAG_CAP_CHARACTERS = 4096,
        TYPE_TEXT_FLAG_CAP_WORDS = 8192,
        TYPE_TEXT_FLAG_CAP_SENTENCES = 16384,
        TYPE_TEXT_FLAG_AUTO_CORRECT = 32768,
        TYPE_TEXT_FLAG_AUTO_COMPLETE = 65536,
        TYPE_TEXT_FLAG_MULTI_LINE = 131072,
        TYPE_TEXT_FLAG_IME_MULTI_LINE = 262144,
        TYPE_TEXT_FLAG_NO_SUGGESTIONS = 524288,
    }

    /// <summary>
    /// Variations are multiples of 16 in bits 4 to 7 and are meant to be chosen alone: OR-ing two
    /// gives a third, as URI (16) | EMAIL_ADDRESS (32) equals EMAIL_SUBJECT (48).
    /// </summary>
    public enum TYPE_TEXT_VARIATION : int
    {
        TYPE_TEXT_VARIATION_NORMAL = 0,
        TYPE_TEXT_VARIATION_URI = 16,
        TYPE_TEXT_VARIATION_EMAIL_ADDRESS = 32,
        TYPE_TEXT_VARIATION_EMAIL_SUBJECT = 48,
        TYPE_TEXT_VARIATION_SHORT_MESSAGE = 64,
        TYPE_TEXT_VARIATION_LONG_MESSAGE = 80,
        TYPE_TEXT_VARIATION_PERSON_NAME = 96,
        TYPE_TEXT_VARIATION_POSTAL_ADDRESS = 112,
        TYPE_TEXT_VARIATION_PASSWORD = 128,
        TYPE_TEXT_VARIATION_VISIBLE_PASSWORD = 144,
        TYPE_TEXT_VARIATION_WEB_EDIT_TEXT = 160,
        TYPE_TEXT_VARIATION_FILTER = 176,
        TYPE_TEXT_VARIATION_PHONETIC = 192,
        TYPE_TEXT_VARIATION_WEB_EMAIL_ADDRESS = 208,
        TYPE_TEXT_VARIATION_WEB_PASSWORD = 224,
    }
}
