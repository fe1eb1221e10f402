/*
 * Modes a form can open in, from adding or viewing a record to auditing it.
 */
using System;

namespace Com.NORDADOR.Global
{
    /// <summary>
    /// 窗体操作类型
    /// </summary>
    public enum EOptionType
    {
        Add,
        Edit,
        Look,
        SaveAndClose,
        Audit,
        Unaudit,
        ForceFinish
    }
}
