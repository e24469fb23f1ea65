namespace Inst_Output
{
    // The names the drawing and output code use for the T_DXF record layout, pen widths and media;
    // as DrawWiringNew and WordClass use them, values taken from the code's own
    // conventions in enum.cs and the DXF_* helpers.

    /// <summary>Slots of the four-point buffers gd_PosX / gd_PosY (see init_DXFPara).</summary>
    public enum DXF_Para
    {
        Param_11 = 0,
        Param_12 = 1,
        Param_21 = 2,
        Param_22 = 3,
        Param_MAX = 4,
    }

    /// <summary>Slots of gs_Data: colour, width, dash (as DXF_WideLine stores them).</summary>
    public enum DXF_Data
    {
        Data_1 = 0,
        Data_2 = 1,
        Data_3 = 2,
    }

    /// <summary>Record kinds stored in T_DXF, in enum_DXF_ItemKind's numbering.</summary>
    public enum DXF_Kind
    {
        Size = enum_DXF_ItemKind.Bitmap,
        Line_Circle = enum_DXF_ItemKind.Ellipse,
        Out_Name = enum_DXF_ItemKind.Outdr_UName,
    }

    public enum DXF_color
    {
        GREEN = (int)enum_DXF_color.green,
    }

    /// <summary>Line width as DXF_WideLine takes it (1 = the thin pen).</summary>
    public enum DXF_Width
    {
        Normal = 1,
    }

    /// <summary>Index into the pen arrays (Blackpen[0] is width 1).</summary>
    public enum enm_Bold
    {
        lbld1 = 0,
    }

    /// <summary>Media bits of Utils._Output_Media for which the drawing is also rendered to the bitmap.</summary>
    public enum enm_Media
    {
        enmMedi_Display = enum_Output_Media.Word,
        enmMedi_Print = enum_Output_Media.PDF,
    }

    /// <summary>Drawing kind passed to WordClass.CreateDXF.</summary>
    public enum dxf3DKind
    {
        kind_2D = 0,
    }
}
