/*
 * Declares enm_Piping, which holds two dimension units plus a liquid position value, and
 * enm_Control, which numbers control kinds. Explicit values at 50, 58, 71 and 80 mark where blocks
 * start. Values 13–49 and 53–57 are unused, while 58 through 109 run without a gap.
 */
namespace NewVRF
{
    public enum enm_Piping
    {
        mm,
        inch,
        // DrawPiping.DxfSlimPiping compares a pipe position with it: 2 is the liquid pipe.
        Lquid = 2
    }

    public enum enm_Control
    {
        /// <summary>
        /// Label is 0, and Form is also set to 0, so the two compare equal and ToString on 0 may
        /// give either name. DataGridViewEx then continues at 1, and DateTimePicker ends this block
        /// at 12.
        /// </summary>
        Label,
        /// <summary>The kind of a form's title in Get_Language (the other forms pass 0).</summary>
        Form = 0,
        DataGridViewEx, 
        TabControl,
        RadioButton,
        Button,
        GroupBox,
        CheckBox,
        Panel,
        UnitLabel,
        MnuBtnEx,
        TabPage,
        LinkLabel,
        DateTimePicker,

        /// <summary>
        /// MMM is an alias of TextBox, so NmTextBox after it is 51 and ComboBox is 52.
        /// </summary>
        TextBox = 50,
        /// <summary>The bound from which controls keep their designer text (the 50 of the caption loops).</summary>
        MMM = TextBox,
        NmTextBox,
        ComboBox ,

        /// <summary>
        /// Counting from 58, StatusStrip is 60 and RichTextBox is 70, which meets ControllerUnit's
        /// explicit 71. A member added in this block would share 71 with ControllerUnit.
        /// </summary>
        NetW_ListView = 58,
        NeW_TreeView,

        StatusStrip,
        MenuStrip,
        HScrollBar,
        VScrollBar,
        ToolStrip,
        PictureBox,
        ListView,
        Evviren_ListView,
        TreeView,
        Evviren_TreeView,
        RichTextBox,

        ControllerUnit = 71,
        SplitContainer,
        SplitterPanel,
        ProgressBar,
        IndoorPipeUnit,
        IndoorWiredUnit,   
        RemoconUnit,

        DataGridView,
        BranchEquipment,

        /// <summary>
        /// The run before this value also reaches 79 (RemoconUnit 77, DataGridView 78,
        /// BranchEquipment 79), so a member added there would duplicate 80.
        /// </summary>
        FM_ControllerUnit = 80,
        BranchBox,
        TableLayoutPanel ,
        RBPipeUnit,

        Toolbar,        
        Viewer,
        Splitter,    
        ToolStripComboBoxControl,
        ToolStripTextBoxControl,    
        TableOfContents,        
        TOCTree,       
        ToolStripContainer,
        ToolStripContentPanel,
        TouchSplitContainer,
        SidebarView,        
        ThumbnailsView,        
        ThumbnailViewer,        
        TocView,        
        SearchPaneView,        
        ParametersPaneView,        
        SinglePageView,        
        MultiPageView,        
        ErrorPanel,
        ToolStripPanel,
        TouchModeToolstrip,
        MainToolstrip,        
        ML_ControllerUnit,        
        SN_ControllerUnit,
        WebBrowser,
        /// <summary>
        /// Counting on from Toolbar at 84, Unknown is the last value, at 109.
        /// </summary>
        Unknown

    }
}
