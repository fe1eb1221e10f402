/*
 * Kinds of message box a caller can ask for, from plain information up to questions with yes, no
 * and cancel choices.
 */
using System;

namespace Com.NORDADOR.Global
{
    /// <summary>
    /// 提示框类型
    /// </summary>
    public enum EMsgType
    {
        Info,
        Warn,
        Question,
        QuestionYesNo,
        QuestionYesNoCancel,
        Error
    }
}
