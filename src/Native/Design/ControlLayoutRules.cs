/*
 * Bit flags for the moves and resizes the designer allows on a control; values combine with |, and
 * All sets all eight bits, 255.
 */
using System;

namespace DevExpress.Xpf.ReportDesigner.Native {
    [Flags]
    public enum ControlLayoutRules {
        None = 0,
        CanMoveLeft = 1,
        CanMoveRight = 2,
        CanMoveUp = 4,
        CanMoveDown = 8,
        CanSizeWidthUp = 16,
        CanSizeWidthDown = 32,
        CanSizeHeightUp = 64,
        CanSizeHeightDown = 128,
        All = CanMoveLeft | CanMoveRight | CanMoveUp | CanMoveDown | CanSizeWidthUp | CanSizeWidthDown | CanSizeHeightUp | CanSizeHeightDown
    }
}
