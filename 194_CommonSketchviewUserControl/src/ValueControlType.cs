using System;

namespace CommonSketchviewUserControl
{
    /// <summary>
    /// Editor of a sketch view value: a number typed or stepped (Numeric), the same shown with its unit and edited
    /// without it (NumericWithConversion), a list of the parameter's values (Enumeration) or a text that can't be
    /// edited (ReadOnly).
    /// </summary>
    [Serializable]
    public enum ValueControlType
    {
        Unassigned = 0,
        Numeric = 1,
        NumericWithConversion = 2,
        Enumeration = 3,
        ReadOnly = 4
    }

    /// <summary>
    /// Where a sketch view value comes from: the drive itself (Normal) or its application card (Copro).
    /// </summary>
    [Serializable]
    public enum SketchviewUserControlType
    {
        Normal = 0,
        Copro = 1
    }
}
