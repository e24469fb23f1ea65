/*
 * A WinForms user control that wraps a single-column ListView and fills it from DataTables or
 * DataViews of indoor units, outdoor units or SA nodes. Each row becomes a ListViewItemEx with
 * display text, an ImageIndex into a 160-image list built at construction, and a coded Tag string
 * whose first character is a check flag ("0" or "1"). A TreeNodeEx dragged onto the list becomes a
 * new item, AfterItemDrop is raised, and the droppedItem* properties expose it. Dragging items out
 * removes those whose CnctNode is 0 when the target reports Move. Hosts set ParentOutdrForm,
 * ExceptIndoor and SA_Status before assigning a data source, because the fill routines read those
 * fields while they build items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Inst_Const.Modure;
using Inst_Const.Resources;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const.CustomTool
{
    /// <summary>
    /// Owns the inner listView created in InitializeComponent and the state that the fill, drag and
    /// selection routines share: the drop flag, the excluded indoor index, the parent-form mode,
    /// the SA status offset and the last dropped item.
    /// </summary>
    public class Evviren_ListView : UserControl
    {
        #region 생성자
        public Evviren_ListView()
        {
            // Must run before init_ImageList, which configures listView and attaches handlers to
            // it, and listView only exists once InitializeComponent has created it.
            InitializeComponent();

            init_ImageList();
            // No drag events reach the list until DropAvailable is set true. g_dropabl starts
            // true, so DragOver refuses drops only after DropAvailable has been set false.
            listView.AllowDrop = false;
            // Forces single selection at start; the MultiSelect property can turn it back on.
            // selectedItemData and listView_SelectedIndexChanged read only SelectedItems[0].
            listView.MultiSelect = false;
        }

        #endregion

        #region 함수

        #region Private

        /// <summary>
        /// Shared by every item. Each ImageIndex computed in the fill methods is a position in this
        /// list, so those offsets depend on the order in which init_ImageList adds images.
        /// </summary>
        ImageList g_ImgList = new ImageList();
        /// <summary>
        /// Adds 160 images. There are fifteen blocks of ten, one per icon set, then a five-image
        /// Modbus block at 150 and a five-image BACnet block at 155. In every ten-block the first
        /// four slots come from Normal, Manual, Error and Alarm in that order, so adding a status
        /// of 0 to 3 to a block's start picks the matching state. Must run only once: a second call
        /// would append another 160 images and attach every handler again.
        /// </summary>
        private void init_ImageList()
        {
            // ImageClass supplies one array per device kind, indexed by the integer value of an
            // enm_ImageIcon member.
            ImageClass img = new ImageClass();

            #region Indr Icon
            // Block 0–9. disp_OutdoorDataTable uses the raw status as ImageIndex, and
            // disp_SADataTable does the same for enm_Outd nodes, so both land in this block. Slot
            // 4 is Discon, slot 5 Parcial, and the rest repeat Normal.
            g_ImgList.Images.Add(img.OutdrIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			//@@0 ~
            g_ImgList.Images.Add(img.OutdrIcon[Convert.ToInt32(enm_ImageIcon.Manual)]);	//@@1
            g_ImgList.Images.Add(img.OutdrIcon[Convert.ToInt32(enm_ImageIcon.Error)]);		//@@2
            g_ImgList.Images.Add(img.OutdrIcon[Convert.ToInt32(enm_ImageIcon.Alarm)]);		//@@3
            g_ImgList.Images.Add(img.OutdrIcon[Convert.ToInt32(enm_ImageIcon.Discon)]);   //@@4
            g_ImgList.Images.Add(img.OutdrIcon[Convert.ToInt32(enm_ImageIcon.Parcial)]);	//@@5
            g_ImgList.Images.Add(img.OutdrIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);	//@@6
            g_ImgList.Images.Add(img.OutdrIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);	//@@7
            g_ImgList.Images.Add(img.OutdrIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);	//@@8
            g_ImgList.Images.Add(img.OutdrIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);	//@@9
            // Block 10–19. disp_SADataTable adds 10 to the status for enm_Indo nodes, which lands
            // here.
            g_ImgList.Images.Add(img.IndrIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);    //@@10
            g_ImgList.Images.Add(img.IndrIcon[Convert.ToInt32(enm_ImageIcon.Manual)]);    //@@11
            g_ImgList.Images.Add(img.IndrIcon[Convert.ToInt32(enm_ImageIcon.Error)]);     //@@12
            g_ImgList.Images.Add(img.IndrIcon[Convert.ToInt32(enm_ImageIcon.Alarm)]);     //@@13
            // In the blocks from OutdrIcon through FtrIndrIcon, slot 4 holds the Discon image.
            // disp_IndoorDataTable assigns status 4 to models flagged by the sales-discontinuance
            // check, so that status shows this image when the start index points at one of these
            // blocks.
            g_ImgList.Images.Add(img.IndrIcon[Convert.ToInt32(enm_ImageIcon.Discon)]);    //@@14
            g_ImgList.Images.Add(img.IndrIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);    //@@15
            g_ImgList.Images.Add(img.IndrIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);    //@@16
            g_ImgList.Images.Add(img.IndrIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);    //@@17
            g_ImgList.Images.Add(img.IndrIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);    //@@18
            g_ImgList.Images.Add(img.IndrIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);    //@@19
            // Block 20–29.
            g_ImgList.Images.Add(img.OAUIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			//@@20 ~
            g_ImgList.Images.Add(img.OAUIcon[Convert.ToInt32(enm_ImageIcon.Manual)]);	//@@21
            g_ImgList.Images.Add(img.OAUIcon[Convert.ToInt32(enm_ImageIcon.Error)]);		//@@22
            g_ImgList.Images.Add(img.OAUIcon[Convert.ToInt32(enm_ImageIcon.Alarm)]);		  //@@23
            g_ImgList.Images.Add(img.OAUIcon[Convert.ToInt32(enm_ImageIcon.Discon)]);	    //@@24
            g_ImgList.Images.Add(img.OAUIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);	    //@@25
            g_ImgList.Images.Add(img.OAUIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);	    //@@26
            g_ImgList.Images.Add(img.OAUIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);	    //@@27
            g_ImgList.Images.Add(img.OAUIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);	    //@@28
            g_ImgList.Images.Add(img.OAUIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);	    //@@29
            // Block 30–39, then DXKOAUIcon at 40–49 and FtrIndrIcon at 50–59.
            g_ImgList.Images.Add(img.DXKIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);    //@@30 ~
            g_ImgList.Images.Add(img.DXKIcon[Convert.ToInt32(enm_ImageIcon.Manual)]);    //@@31
            g_ImgList.Images.Add(img.DXKIcon[Convert.ToInt32(enm_ImageIcon.Error)]);     //@@32
            g_ImgList.Images.Add(img.DXKIcon[Convert.ToInt32(enm_ImageIcon.Alarm)]);     //@@33
            g_ImgList.Images.Add(img.DXKIcon[Convert.ToInt32(enm_ImageIcon.Discon)]);    //@@34
            g_ImgList.Images.Add(img.DXKIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);    //@@35
            g_ImgList.Images.Add(img.DXKIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);    //@@36
            g_ImgList.Images.Add(img.DXKIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);    //@@37
            g_ImgList.Images.Add(img.DXKIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);    //@@38
            g_ImgList.Images.Add(img.DXKIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);    //@@39
            g_ImgList.Images.Add(img.DXKOAUIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);   //@@40 ~
            g_ImgList.Images.Add(img.DXKOAUIcon[Convert.ToInt32(enm_ImageIcon.Manual)]);   //@@41
            g_ImgList.Images.Add(img.DXKOAUIcon[Convert.ToInt32(enm_ImageIcon.Error)]);    //@@42
            g_ImgList.Images.Add(img.DXKOAUIcon[Convert.ToInt32(enm_ImageIcon.Alarm)]);    //@@43
            g_ImgList.Images.Add(img.DXKOAUIcon[Convert.ToInt32(enm_ImageIcon.Discon)]);   //@@44
            g_ImgList.Images.Add(img.DXKOAUIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);   //@@45
            g_ImgList.Images.Add(img.DXKOAUIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);   //@@46
            g_ImgList.Images.Add(img.DXKOAUIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);   //@@47
            g_ImgList.Images.Add(img.DXKOAUIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);   //@@48
            g_ImgList.Images.Add(img.DXKOAUIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);   //@@49
            g_ImgList.Images.Add(img.FtrIndrIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);    //@@50 ~
            g_ImgList.Images.Add(img.FtrIndrIcon[Convert.ToInt32(enm_ImageIcon.Manual)]);    //@@51
            g_ImgList.Images.Add(img.FtrIndrIcon[Convert.ToInt32(enm_ImageIcon.Error)]);     //@@52
            g_ImgList.Images.Add(img.FtrIndrIcon[Convert.ToInt32(enm_ImageIcon.Alarm)]);     //@@53
            g_ImgList.Images.Add(img.FtrIndrIcon[Convert.ToInt32(enm_ImageIcon.Discon)]);    //@@54
            g_ImgList.Images.Add(img.FtrIndrIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);    //@@55
            g_ImgList.Images.Add(img.FtrIndrIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);    //@@56
            g_ImgList.Images.Add(img.FtrIndrIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);    //@@57
            g_ImgList.Images.Add(img.FtrIndrIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);    //@@58
            g_ImgList.Images.Add(img.FtrIndrIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);    //@@59
            // Block 60–69. From this block on, slot 4 repeats Normal instead of Discon, so a
            // status of 4 here shows the Normal image.
            g_ImgList.Images.Add(img.VRFIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			 //@@60 ~
            g_ImgList.Images.Add(img.VRFIcon[Convert.ToInt32(enm_ImageIcon.Manual)]);			 //@@61
            g_ImgList.Images.Add(img.VRFIcon[Convert.ToInt32(enm_ImageIcon.Error)]);			 //@@62
            g_ImgList.Images.Add(img.VRFIcon[Convert.ToInt32(enm_ImageIcon.Alarm)]);			 //@@63
            g_ImgList.Images.Add(img.VRFIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			 //@@64
            g_ImgList.Images.Add(img.VRFIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			 //@@65
            g_ImgList.Images.Add(img.VRFIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			 //@@66
            g_ImgList.Images.Add(img.VRFIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			 //@@67
            g_ImgList.Images.Add(img.VRFIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			 //@@68
            g_ImgList.Images.Add(img.VRFIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			 //@@69

            // Block 70–79. The SA fill reaches it through Utils._NetConvImgStrtIdx.
            g_ImgList.Images.Add(img.NetConvIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);	//@@70 ~
            g_ImgList.Images.Add(img.NetConvIcon[Convert.ToInt32(enm_ImageIcon.Manual)]);	//@@71
            g_ImgList.Images.Add(img.NetConvIcon[Convert.ToInt32(enm_ImageIcon.Error)]);		//@@72
            g_ImgList.Images.Add(img.NetConvIcon[Convert.ToInt32(enm_ImageIcon.Alarm)]);		//@@73
            g_ImgList.Images.Add(img.NetConvIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);	  //@@74
            g_ImgList.Images.Add(img.NetConvIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);	  //@@75
            g_ImgList.Images.Add(img.NetConvIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);	  //@@76
            g_ImgList.Images.Add(img.NetConvIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);	  //@@77
            g_ImgList.Images.Add(img.NetConvIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);	  //@@78
            g_ImgList.Images.Add(img.NetConvIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);	  //@@79

            // Blocks 80–89 and then 90–99 for the SysCon and SysConLite sets, reached through
            // Utils._SysConImgStrtIdx and Utils._SysConLiteImgStrtIdx.
            g_ImgList.Images.Add(img.SysConIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		//@@80 ~
            g_ImgList.Images.Add(img.SysConIcon[Convert.ToInt32(enm_ImageIcon.Manual)]);		//@@81
            g_ImgList.Images.Add(img.SysConIcon[Convert.ToInt32(enm_ImageIcon.Error)]);			//@@82
            g_ImgList.Images.Add(img.SysConIcon[Convert.ToInt32(enm_ImageIcon.Alarm)]);			//@@83
            g_ImgList.Images.Add(img.SysConIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			//@@84
            g_ImgList.Images.Add(img.SysConIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			//@@85
            g_ImgList.Images.Add(img.SysConIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			//@@86
            g_ImgList.Images.Add(img.SysConIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			//@@87
            g_ImgList.Images.Add(img.SysConIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			//@@88
            g_ImgList.Images.Add(img.SysConIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			//@@89

            g_ImgList.Images.Add(img.SysConLiteIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		//@@90 ~
            g_ImgList.Images.Add(img.SysConLiteIcon[Convert.ToInt32(enm_ImageIcon.Manual)]);		//@@91
            g_ImgList.Images.Add(img.SysConLiteIcon[Convert.ToInt32(enm_ImageIcon.Error)]);			//@@92
            g_ImgList.Images.Add(img.SysConLiteIcon[Convert.ToInt32(enm_ImageIcon.Alarm)]);			//@@93
            g_ImgList.Images.Add(img.SysConLiteIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			//@@94
            g_ImgList.Images.Add(img.SysConLiteIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			//@@95
            g_ImgList.Images.Add(img.SysConLiteIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			//@@96
            g_ImgList.Images.Add(img.SysConLiteIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			//@@97
            g_ImgList.Images.Add(img.SysConLiteIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			//@@98
            g_ImgList.Images.Add(img.SysConLiteIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);			//@@99

            // Blocks 100–109, 110–119 and 120–129 follow for group remote, touch panel and central
            // controller. With these, an image index can have three digits.
            g_ImgList.Images.Add(img.GroupRemoteIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		//@@100 ~
            g_ImgList.Images.Add(img.GroupRemoteIcon[Convert.ToInt32(enm_ImageIcon.Manual)]);		//@@101
            g_ImgList.Images.Add(img.GroupRemoteIcon[Convert.ToInt32(enm_ImageIcon.Error)]);		  //@@102
            g_ImgList.Images.Add(img.GroupRemoteIcon[Convert.ToInt32(enm_ImageIcon.Alarm)]);		  //@@103
            g_ImgList.Images.Add(img.GroupRemoteIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		  //@@104
            g_ImgList.Images.Add(img.GroupRemoteIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		  //@@105
            g_ImgList.Images.Add(img.GroupRemoteIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		  //@@106
            g_ImgList.Images.Add(img.GroupRemoteIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		  //@@107
            g_ImgList.Images.Add(img.GroupRemoteIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		  //@@108
            g_ImgList.Images.Add(img.GroupRemoteIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		  //@@109

            g_ImgList.Images.Add(img.TouchPanelIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		//@@110 ~
            g_ImgList.Images.Add(img.TouchPanelIcon[Convert.ToInt32(enm_ImageIcon.Manual)]);		//@@111
            g_ImgList.Images.Add(img.TouchPanelIcon[Convert.ToInt32(enm_ImageIcon.Error)]);		  //@@112
            g_ImgList.Images.Add(img.TouchPanelIcon[Convert.ToInt32(enm_ImageIcon.Alarm)]);		  //@@113
            g_ImgList.Images.Add(img.TouchPanelIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		  //@@114
            g_ImgList.Images.Add(img.TouchPanelIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		  //@@115
            g_ImgList.Images.Add(img.TouchPanelIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		  //@@116
            g_ImgList.Images.Add(img.TouchPanelIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		  //@@117
            g_ImgList.Images.Add(img.TouchPanelIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		  //@@118
            g_ImgList.Images.Add(img.TouchPanelIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		  //@@119

            g_ImgList.Images.Add(img.CentralConIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		//@@120 ~
            g_ImgList.Images.Add(img.CentralConIcon[Convert.ToInt32(enm_ImageIcon.Manual)]);		//@@121
            g_ImgList.Images.Add(img.CentralConIcon[Convert.ToInt32(enm_ImageIcon.Error)]);		  //@@122
            g_ImgList.Images.Add(img.CentralConIcon[Convert.ToInt32(enm_ImageIcon.Alarm)]);		  //@@123
            g_ImgList.Images.Add(img.CentralConIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		  //@@124
            g_ImgList.Images.Add(img.CentralConIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		  //@@125
            g_ImgList.Images.Add(img.CentralConIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		  //@@126
            g_ImgList.Images.Add(img.CentralConIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		  //@@127
            g_ImgList.Images.Add(img.CentralConIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		  //@@128
            g_ImgList.Images.Add(img.CentralConIcon[Convert.ToInt32(enm_ImageIcon.Normal)]);		  //@@129

            // Blocks 130–139 and 140–149 are the last ten-image blocks.
            g_ImgList.Images.Add(img.RBunit1Icon[Convert.ToInt32(enm_ImageIcon.Normal)]);		//@@130 ~
            g_ImgList.Images.Add(img.RBunit1Icon[Convert.ToInt32(enm_ImageIcon.Manual)]);		//@@131
            g_ImgList.Images.Add(img.RBunit1Icon[Convert.ToInt32(enm_ImageIcon.Error)]);		//@@132
            g_ImgList.Images.Add(img.RBunit1Icon[Convert.ToInt32(enm_ImageIcon.Alarm)]);		//@@133
            g_ImgList.Images.Add(img.RBunit1Icon[Convert.ToInt32(enm_ImageIcon.Normal)]);		//@@134
            g_ImgList.Images.Add(img.RBunit1Icon[Convert.ToInt32(enm_ImageIcon.Normal)]);		//@@135
            g_ImgList.Images.Add(img.RBunit1Icon[Convert.ToInt32(enm_ImageIcon.Normal)]);		//@@136
            g_ImgList.Images.Add(img.RBunit1Icon[Convert.ToInt32(enm_ImageIcon.Normal)]);		//@@137
            g_ImgList.Images.Add(img.RBunit1Icon[Convert.ToInt32(enm_ImageIcon.Normal)]);		//@@138
            g_ImgList.Images.Add(img.RBunit1Icon[Convert.ToInt32(enm_ImageIcon.Normal)]);		//@@139

            g_ImgList.Images.Add(img.RBunit4Icon[Convert.ToInt32(enm_ImageIcon.Normal)]);	  //@@140 ~
            g_ImgList.Images.Add(img.RBunit4Icon[Convert.ToInt32(enm_ImageIcon.Manual)]);	//@@141
            g_ImgList.Images.Add(img.RBunit4Icon[Convert.ToInt32(enm_ImageIcon.Error)]);		//@@142
            g_ImgList.Images.Add(img.RBunit4Icon[Convert.ToInt32(enm_ImageIcon.Alarm)]);		//@@143
            g_ImgList.Images.Add(img.RBunit4Icon[Convert.ToInt32(enm_ImageIcon.Normal)]);		//@@144
            g_ImgList.Images.Add(img.RBunit4Icon[Convert.ToInt32(enm_ImageIcon.Normal)]);		//@@145
            g_ImgList.Images.Add(img.RBunit4Icon[Convert.ToInt32(enm_ImageIcon.Normal)]);		//@@146
            g_ImgList.Images.Add(img.RBunit4Icon[Convert.ToInt32(enm_ImageIcon.Normal)]);		//@@147
            g_ImgList.Images.Add(img.RBunit4Icon[Convert.ToInt32(enm_ImageIcon.Normal)]);		//@@148
            g_ImgList.Images.Add(img.RBunit4Icon[Convert.ToInt32(enm_ImageIcon.Normal)]);		//@@149



            //Modbus
            g_ImgList.Images.Add(ResourceGif.Modbus_Normal_24); //@@150 ~
            // The Modbus set has only five images, taken from ResourceGif rather than ImageClass.
            // Slot 1 here is Discon, while in the ten-blocks slot 1 is Manual, so the same status
            // maps to a different state picture.
            g_ImgList.Images.Add(ResourceGif.Modbus_Discon_24);  //@@151
            g_ImgList.Images.Add(ResourceGif.Modbus_Error_24);	  //@@152
            g_ImgList.Images.Add(ResourceGif.Modbus_Alarm_24);	  //@@153
            g_ImgList.Images.Add(ResourceGif.Modbus_Normal_24);  //@@154

            //BACnet
            g_ImgList.Images.Add(ResourceGif.BACnet_Normal_24); //@@155 ~
            // The BACnet set uses the same five-slot order at 155–159 and ends the list.
            g_ImgList.Images.Add(ResourceGif.BACnet_Discon_24);  //@@156
            g_ImgList.Images.Add(ResourceGif.BACnet_Error_24);	  //@@157
            g_ImgList.Images.Add(ResourceGif.BACnet_Alarm_24);	  //@@158
            g_ImgList.Images.Add(ResourceGif.BACnet_Normal_24);  //@@159


            #endregion

            // Binding the small image list and using Details view is what makes ImageIndex appear
            // next to the text in the single column.
            listView.SmallImageList = g_ImgList;
            listView.View = View.Details;
            // Both collections are cleared before the one column is added, so the list has exactly
            // one column; Evviren_ListView_Resize depends on Columns[0].
            listView.Items.Clear();
            listView.Columns.Clear();
            ColumnHeader ch = new ColumnHeader();
            ch.Text = "室内機";
            // This starts from the current list width. Evviren_ListView_Resize sets the column to
            // the full list width on every resize.
            ch.Width = listView.Width - 2;
            ch.TextAlign = HorizontalAlignment.Left;
            listView.Columns.Add(ch);
            // The header is hidden, so the column caption never shows.
            listView.HeaderStyle = ColumnHeaderStyle.None;

            // Drag, drop and check handlers are attached here. SelectedIndexChanged and Resize are
            // attached in InitializeComponent.
            listView.ItemDrag += new ItemDragEventHandler(listView_ItemDrag);
            listView.DragOver += new DragEventHandler(listView_DragOver);
            listView.DragDrop += new DragEventHandler(listView_DragDrop);
            listView.ItemChecked +=new ItemCheckedEventHandler(listView_ItemChecked);
        }

        #endregion

        #region Event Handler
        /// <summary>
        /// Same parameters as DragEventHandler, so listView_DragDrop passes its own sender and
        /// DragEventArgs straight through.
        /// </summary>
        public delegate void AfterItemDropEventHandler(object sender, DragEventArgs e);
        public delegate void AfterItemSelectHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised by listView_DragDrop after the new item has been added and stored in g_dropItem,
        /// so handlers can read the droppedItem* properties.
        /// </summary>
        public event AfterItemDropEventHandler AfterItemDrop;
        /// <summary>
        /// Raised from listView_SelectedIndexChanged only while ItemSelectEvent is true and an item
        /// is selected.
        /// </summary>
        public event AfterItemSelectHandler AfterItemeSelectd;
        /// <summary>
        /// Forwarded from listView_ItemChecked only while CheckBoxes is on.
        /// </summary>
        public event ItemCheckedEventHandler ListViewItemChecked;
     
     
        #endregion

        #region Private Valiables
        /// <summary>
        /// Read by listView_DragOver; DropAvailable writes it together with listView.AllowDrop.
        /// </summary>
        private bool g_dropabl = true;
        /// <summary>
        /// An INDR_Index that disp_IndoorDataTable leaves out. It defaults to 0, so a row whose
        /// INDR_Index is 0 is skipped unless the host sets another value.
        /// </summary>
        private int g_exceptIndoor;
        /// <summary>
        /// Updated only by the MultiSelect setter. The constructor sets listView.MultiSelect
        /// directly, and this field also starts false.
        /// </summary>
        private bool g_MultiSelect;
        /// <summary>
        /// Gate for AfterItemeSelectd. Its default is false, so no selection events are raised
        /// until the host sets ItemSelectEvent.
        /// </summary>
        private bool g_ItemSelectEvent;
        /// <summary>
        /// A value of 1 turns on connectability colouring in disp_IndoorDataTable and
        /// NotConectIndoor_ColorChange. Any other value skips it.
        /// </summary>
        private int g_parentForm;
        /// <summary>
        /// Added to every node status in disp_SADataTable, so it must be set before DataSourseSA is
        /// assigned.
        /// </summary>
        private int g_SA_Status;

        /// <summary>
        /// Starts as a new empty item rather than null, so the droppedItem* getters take their
        /// non-null branch even before any drop.
        /// </summary>
        private ListViewItemEx g_dropItem = new ListViewItemEx();
        private CommonModule CM = new CommonModule();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView listView;
 
        #endregion

        #region Public Property
        
        /// <summary>
        /// Set-only. It also sets AllowDrop, which decides whether drag events reach the list at
        /// all.
        /// </summary>
        public bool DropAvailable { set { g_dropabl = value; listView.AllowDrop = g_dropabl; } }
        public bool MultiSelect { get { return g_MultiSelect; } set { g_MultiSelect = value; listView.MultiSelect = g_MultiSelect; } }
        public int Item_Count { get { return listView.Items.Count; } }
        
        /// <summary>
        /// Tag of the most recently dropped item, which listView_DragDrop copied from the
        /// TreeNodeEx.
        /// </summary>
        public string droppedItemTag
        {
            get
            {
                if (g_dropItem == null) return "";
                else return g_dropItem.Tag.ToString();
            }
        }
        /// <summary>
        /// ItemKey of the last dropped item, copied from the node's NodeKey.
        /// </summary>
        public string droppedItemKey
        {
            get
            {
                if (g_dropItem == null) return "";
                else return g_dropItem.ItemKey;
            }
        }
        /// <summary>
        /// ItemValue of the last dropped item, copied from the node's Value.
        /// </summary>
        public Object droppedItemValue
        {
            get
            {
                if (g_dropItem == null) return null;
                else return g_dropItem.ItemValue;
            }
        }
        /// <summary>
        /// ListViewItem.Index is the item's position in listView once the drop has added it,
        /// returned as text. "-1" is returned only in the null branch.
        /// </summary>
        public string droppedItemIndex
        {
            get
            {
                if (g_dropItem == null) return "-1";
                else return g_dropItem.Index.ToString();
            }
        }
        /// <summary>
        /// Before returning the first selected item, rewrites the first character of its Tag to
        /// match its check state: "1" if checked, "0" otherwise. For example, a checked item tagged
        /// "013" becomes "113". The change is stored on the item, so later reads of Tag see the new
        /// flag. Returns null when nothing is selected.
        /// </summary>
        public ListViewItemEx selectedItemData
        {
            get
            {
                if (listView.SelectedItems.Count > 0)
                {
                    string _SW = "0";
                    if (  listView.SelectedItems[0].Checked)
                    {
                        _SW = "1";
                    }
                    // Substring(1, Length - 1) keeps everything after the flag character. A Tag
                    // must therefore have at least one character.
                    listView.SelectedItems[0].Tag = _SW + listView.SelectedItems[0].Tag.ToString().Substring(1, listView.SelectedItems[0].Tag.ToString().Length-1);

                    return (ListViewItemEx)listView.SelectedItems[0];
                }
                else return null;
            }
        }

        /// <summary>
        /// Each checked item is cast to ListViewItemEx, so any plain ListViewItem in the list
        /// throws InvalidCastException here. The returned list is a new copy; adding to it or
        /// removing from it does not change the control.
        /// </summary>
        public List<ListViewItemEx> CheckedListViewItems
        {
            get
            {
                List<ListViewItemEx> _rtnList = new List<ListViewItemEx>();
                foreach (ListViewItem _listView in listView.CheckedItems)
                {
                    _rtnList.Add((ListViewItemEx)_listView);
                }

                return _rtnList;
            }
        }

        /// <summary>
        /// Copies every item in display order, with the same cast rule as CheckedListViewItems.
        /// </summary>
        public List<ListViewItemEx> Items
        {
            get
            {
                List<ListViewItemEx> _rtnList = new List<ListViewItemEx>();
                foreach (ListViewItem _listView in listView.Items)
                {
                    _rtnList.Add((ListViewItemEx)_listView);
                }

                return _rtnList;
            }
        }  

        /// <summary>
        /// Indexes below 0 or at or above the item count are ignored without error. With three
        /// items, 2 selects the last one and 3 does nothing.
        /// </summary>
        public int selectItem
        {
            set 
            { 
                if (value < 0) return;
                if (listView.Items.Count > 0 && listView.Items.Count > value)
                {
                    try
                    {
                        // Selecting can raise SelectedIndexChanged and, when ItemSelectEvent is
                        // on, AfterItemeSelectd. EnsureVisible scrolls the item into view, and
                        // Focus moves keyboard focus to the list.
                        if (listView.Items[value].Selected == false) listView.Items[value].Selected = true;
                        listView.Items[value].Focused = true;
                        listView.Items[value].EnsureVisible();

                        listView.Focus();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("selectItem Error:{0}", ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Reverse of selectItem with the same bounds rule. It clears selection and focus on one
        /// item but leaves keyboard focus where it is.
        /// </summary>
        public int releaseItem
        {
            set
            {
                if (value < 0) return;
                if (listView.Items.Count > 0 && listView.Items.Count > value)
                {
                    try
                    {
                        if (listView.Items[value].Selected == true) listView.Items[value].Selected = false;
                        listView.Items[value].Focused = false;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("releaseItem Error:{0}", ex.Message);
                    }
                }
            }
        }
        
        /// <summary>
        /// listView_ItemChecked forwards check changes only while this is true.
        /// </summary>
        public bool AddcheckBox
        {
            get { return listView.CheckBoxes; }
            set { listView.CheckBoxes = value; }
        }

        /// <summary>
        /// The getter always returns null. Assigning a table clears the list and rebuilds it
        /// through disp_IndoorDataTable; assigning null leaves the list as it was.
        /// </summary>
        public DataTable DataSourse
        {
            get { return null;}
            set { disp_IndoorDataTable(value); }
        }

        public int ExceptIndoor { get { return g_exceptIndoor; } set { g_exceptIndoor = value; } }

        /// <summary>
        /// Only true clears the items; assigning false does nothing.
        /// </summary>
        public bool ItemClear
        {
            set { if (value) listView.Items.Clear();  }
        }

        public bool ItemSelectEvent { get { return g_ItemSelectEvent; } set { g_ItemSelectEvent = value; } }

        /// <summary>
        /// Set-only; see g_parentForm.
        /// </summary>
        public int ParentOutdrForm
        {
            set { g_parentForm = value; }
        }
 
        #endregion

        #region Public Function

        /// <summary>
        /// Replaces the text and Tag of the item at idx, then derives its images from lvItem.Tag.
        /// When the Tag is shorter than 3 characters, the one digit after the flag becomes
        /// ImageIndex; otherwise the next two characters do. The flag character becomes
        /// StateImageIndex. For example, Tag "013" gives ImageIndex 13 and StateImageIndex 0. An
        /// idx at or beyond the item count is ignored.
        /// </summary>
        public void ModifyListviewItem(int idx, ListViewItemEx lvItem)
        {            
            if (listView.Items.Count > idx)
            {
                int _Digit=0;
                // An empty Tag leaves _Digit at 0.
                if (lvItem.Tag.ToString().Length>0)
                {
                    if (lvItem.Tag.ToString().Length < 3)
                    {
                        _Digit = STC_GLB.Cnvrt_int(0, lvItem.Tag.ToString().Substring(1, 1));
                    }
                    else
                    {
                        _Digit = STC_GLB.Cnvrt_int(0, lvItem.Tag.ToString().Substring(1, 2));
                    }
                }
                int Default_Img_Index = 0;
                listView.Items[idx].Text = lvItem.Text;
                listView.Items[idx].Tag = lvItem.Tag;
                listView.Items[idx].ImageIndex = _Digit;
                Default_Img_Index = STC_GLB.Cnvrt_int(0, lvItem.Tag.ToString().Substring(0, 1));
                listView.Items[idx].StateImageIndex = Default_Img_Index;
                // Forces a repaint so the new image and text show at once.
                listView.Refresh();
            }
        }
        #endregion

        #region Private Function
        /// <summary>
        /// Rebuilds the list from indoor rows. For each row it builds a description, works out a
        /// status, turns the status into an ImageIndex offset from Utils._IndrImgStrtIdx, and, in
        /// parent-form mode 1, greys models that are not connectable.
        /// </summary>
        private void disp_IndoorDataTable(DataTable pdt)
        {
            if (pdt == null) return;

            listView.Items.Clear();
            // Only rows whose Outdr_Index is 0 or null are shown.
            DataRow[] dr = pdt.Select("Outdr_Index = 0 or Outdr_Index Is Null");

            foreach (DataRow drc in dr)
            {
                // The INDR_Index text is parsed with Convert.ToInt32, which throws on non-numeric
                // text.
                if (g_exceptIndoor != Convert.ToInt32(drc["INDR_Index"].ToString()))
                {
                    ListViewItemEx lvItem = new ListViewItemEx();

                    string typeDesc = "";
                    // The raw model and type are stored on the item before _iModel can be replaced
                    // below, so NotConectIndoor_ColorChange later checks the values from the row.
                    int _iModel = STC_GLB.Cnvrt_int(0, drc["INDR_Model"].ToString()), _iType = STC_GLB.Cnvrt_int(0, drc["INDR_Type"].ToString());

                    lvItem.INDR_Model = _iModel;
                    lvItem.INDR_Type = _iType;

                    // A model of 0 means the description is looked up by series and type instead
                    // of by model.
                    if (_iModel == 0)
                    {
                        _iModel = _iType;
                        typeDesc = STC_GLB.mgo_Dba.Get_IndoorTypeDescription(drc["Series"].ToString(), _iModel);
                    }
                    else
                    {
                        // DX diffuser and OA unit rows show CUnt_Model. Other rows look up the
                        // model with the Brand from the first row of Utils._dtPrefernce, which
                        // must have at least one row.
                        if (_iType == enm_Indr_Type.enm_DXDiffuser || _iType == enm_Indr_Type.enm_OAUnit)
                        {
                            typeDesc = drc["CUnt_Model"].ToString();
                        }
                        else
                        {
                            typeDesc = STC_GLB.mgo_Dba.Get_IndoorModelDescription(_iModel, STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                        }
                    }

                    lvItem.Text = drc["INDR_UName"].ToString() + "  " + typeDesc;

                    int _Indr_Status = STC_GLB.Cnvrt_int(0, drc["Indr_Status"].ToString());

                    // Only a status of 0 is re-derived. A result of -1 from
                    // Is_Sales_discontinuance gives 4; any other result takes MA_Flag as the
                    // status. A non-zero status from the row is kept as it is.
                    if (_Indr_Status == 0)
                    {
                        CommonModule mCommon = new CommonModule();
                        if (mCommon.Is_Sales_discontinuance(drc["Series"].ToString(), drc["INDR_Type"].ToString(), drc["INDR_Model"].ToString()) == -1)
                        {
                            _Indr_Status = 4;
                        }
                        else
                        {
                            _Indr_Status = STC_GLB.Cnvrt_int(0, drc["MA_Flag"].ToString());
                        }
                    }


                    // FutureFlag 1 adds 40 to the start index and skips the type-specific offsets
                    // below. For example, status 2 gives ImageIndex _IndrImgStrtIdx + 42, and the
                    // Tag is "0" followed by that number.
                    if (STC_GLB.Cnvrt_int(0, drc["FutureFlag"].ToString()) == 1)
                    {
                        lvItem.Tag = "0" + (_Indr_Status + Utils._IndrImgStrtIdx + 40).ToString(); //Indr Image + 40
                        lvItem.ImageIndex = _Indr_Status + Utils._IndrImgStrtIdx + 40;
                    }
                    else
                    {
                        // The Tag is the "0" flag followed by the same number as ImageIndex, so
                        // the index can be read back from the Tag.
                        lvItem.Tag = "0" + (_Indr_Status + Utils._IndrImgStrtIdx).ToString();
                        lvItem.ImageIndex = _Indr_Status + Utils._IndrImgStrtIdx;

                        // Group remote, OA unit and DX diffuser move 10, 20 and 30 images past the
                        // start, one ten-image block each. Other types keep the base block.
                        if (STC_GLB.Cnvrt_int(0, drc["INDR_Type"].ToString()) == enm_Indr_Type.enm_GroupRemocon)
                        {
                            lvItem.Tag = "0" + (_Indr_Status + Utils._IndrImgStrtIdx + 10).ToString();
                            lvItem.ImageIndex = _Indr_Status + Utils._IndrImgStrtIdx + 10;
                        }
                        else
                            if (STC_GLB.Cnvrt_int(0, drc["INDR_Type"].ToString()) == enm_Indr_Type.enm_OAUnit)
                            {
                                lvItem.Tag = "0" + (_Indr_Status + Utils._IndrImgStrtIdx + 20).ToString();
                                lvItem.ImageIndex = _Indr_Status + Utils._IndrImgStrtIdx + 20;
                            }
                            else
                                if (STC_GLB.Cnvrt_int(0, drc["INDR_Type"].ToString()) == enm_Indr_Type.enm_DXDiffuser)
                                {
                                    lvItem.Tag = "0" + (_Indr_Status + Utils._IndrImgStrtIdx + 30).ToString();
                                    lvItem.ImageIndex = _Indr_Status + Utils._IndrImgStrtIdx + 30;
                                }
                    }    

                    // State image 0 matches the "0" flag written into the Tag.
                    lvItem.StateImageIndex = 0;
                    // INDR_Index is kept as the item's key.
                    lvItem.ItemKey = drc["INDR_Index"].ToString();
                    lvItem.BackColor = Color.White;
                    lvItem.ForeColor = Color.Black;

                    // This greys items but does not set CnctNode; NotConectIndoor_ColorChange is
                    // what sets it, and listView_ItemDrag reads it.
                    if (g_parentForm == 1)
                    {
                        if (STC_GLB.mgo_Dba.Is_Conectable_IndrModel(Utils._Series, Utils._ArgOutdrType, _iType, STC_GLB.Cnvrt_int(0, drc["INDR_Model"].ToString())) == false)
                        {
                            lvItem.BackColor = Color.LightCyan;
                            lvItem.ForeColor = Color.LightGray;
                        }
                    }
                    listView.Items.Add(lvItem);
                }
            }

        }

        /// <summary>
        /// Accepts only a TreeNodeEx. It rejects a root node, a node whose parent Tag starts with
        /// 1, and a node whose own Tag starts with 1. An accepted node is copied into a new
        /// ListViewItemEx, which is appended and reported through AfterItemDrop.
        /// </summary>
        private void listView_DragDrop(object sender, DragEventArgs e)
        {


            if (e.Data.GetDataPresent(typeof(TreeNodeEx)))
            {
                ListView LView = (ListView)sender;
                TreeNodeEx node = (TreeNodeEx)e.Data.GetData(typeof(TreeNodeEx));

                if (node.Parent == null)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                // The first character of each Tag goes through Convert.ToInt32, so that character
                // must be a digit or this throws FormatException.
                if (Convert.ToInt32(node.Parent.Tag.ToString().Substring(0, 1)) == 1)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                // DragOver does not test the node's own Tag, so the cursor can show Move for a
                // node that is still refused here.
                if (Convert.ToInt32(node.Tag.ToString().Substring(0, 1)) == 1)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                // A new item is built from the node's text, tag, image, key and value; the node
                // itself is not added to the list.
                ListViewItemEx item = new ListViewItemEx();
                item.Text = node.Text;
                item.Tag = node.Tag;
                item.ImageIndex = node.ImageIndex;
                item.ItemKey = node.NodeKey;
                item.ItemValue = node.Value;
                // Stored before AfterItemDrop is raised so the droppedItem* properties describe
                // this item inside the handler.
                g_dropItem = item;

                LView.Items.Add(item);
                AfterItemDrop(sender, e);
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }


        }

        /// <summary>
        /// Shows Move only when drops are enabled and the payload is a TreeNodeEx whose parent
        /// exists and whose parent Tag does not start with 1. Anything else shows None.
        /// </summary>
        private void listView_DragOver(object sender, DragEventArgs e)
        {
            if (g_dropabl == false)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            if (e.Data.GetDataPresent(typeof(TreeNodeEx)))
            {
                TreeNodeEx node = (TreeNodeEx)e.Data.GetData(typeof(TreeNodeEx));

                if (node.Parent == null)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                if (Convert.ToInt32(node.Parent.Tag.ToString().Substring(0, 1)) == 1) // Series
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                // This Move is the effect the drag source's DoDragDrop receives when the drop
                // completes.
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }

        }
 
 
        /// <summary>
        /// Forwards check changes only while checkboxes are shown.
        /// </summary>
        private void listView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {

            if (listView.CheckBoxes)
            {
                ListViewItemChecked(sender, e);
            }
        }

        /// <summary>
        /// Drags the selected items as a SelectedListViewItemCollection. After the drag, if the
        /// target reported Move, every selected item whose CnctNode is 0 is removed from the list;
        /// items with CnctNode 1 stay.
        /// </summary>
        private void listView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ListView LView = (ListView)sender;
            ListView.SelectedListViewItemCollection sItems = LView.SelectedItems;
            // DoDragDrop blocks until the drag ends and returns the effect chosen by the target.
            // This control's own DragOver accepts only TreeNodeEx, so another Evviren_ListView will
            // not take this payload.
            DragDropEffects Effect = LView.DoDragDrop(sItems, DragDropEffects.All);
            if ((Effect & DragDropEffects.Move) == DragDropEffects.Move)
            {
                foreach (ListViewItemEx itm in LView.SelectedItems)
                {
                    if (itm.CnctNode==0)
                    {
                        // The state image is cleared before the item leaves the list.
                        itm.StateImageIndex = -1;
                        LView.Items.Remove(itm);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Takes the single digit after the flag as ImageIndex and sets Checked from the flag. Tag
        /// "113" gives ImageIndex 1 and Checked true; Tag "05" gives ImageIndex 5 and Checked
        /// false. The Tag needs at least two characters.
        /// </summary>
        public void AddItem(ListViewItemEx lvItem)
        {
            string value1 = "";

            if (lvItem.Tag.ToString().Length > 0)
            {
                value1 = lvItem.Tag.ToString().Substring(1, 1);
            }
            // An empty Tag leaves value1 as "", and Convert.ToInt32 of an empty string throws
            // FormatException.
            int _Digit = Convert.ToInt32(value1);

            lvItem.ImageIndex = _Digit;
            lvItem.Checked = false;
            if (lvItem.Tag.ToString().Substring(0, 1) == "1")
            {
                lvItem.Checked = true;
            }
            listView.Items.Add(lvItem);
        }
        
        /// <summary>
        /// Keeps listView inset inside the control, 4 pixels smaller in each dimension, and
        /// stretches the single column to the list width. It does nothing until a column exists,
        /// and any exception is swallowed.
        /// </summary>
        private void Evviren_ListView_Resize(object sender, EventArgs e)
        {
            try
            {
                if (listView.Columns.Count>0)
                {
                    UserControl uCon = (UserControl)sender;
                    listView.Width = uCon.Width-4;
                    listView.Height = uCon.Height-4;
                    listView.Columns[0].Width = listView.Width;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// SelectedIndexChanged also fires when items are deselected; AfterItemeSelectd is raised
        /// only when something is still selected and ItemSelectEvent is true.
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.g_ItemSelectEvent == true && listView.SelectedItems.Count > 0)
            {
                ListViewItemEx lvItem = (ListViewItemEx)listView.SelectedItems[0];
                string value2 = "";

                if (lvItem.Tag.ToString().Length > 0)
                {
                    // value2 is the last character of the Tag.
                    value2 = lvItem.Tag.ToString().Substring(lvItem.Tag.ToString().Length - 1, 1);
                }

                if (STC_GLB.Cnvrt_int(0, value2) == 2) //indoor
                {
                    this.AfterItemeSelectd(sender, e);
                }
                else
                {
                    this.AfterItemeSelectd(sender, e);
                }
            }
        }

        #endregion

        #region Indoor Function

        /// <summary>
        /// In parent-form mode 1, recolours every item against the current Utils._Series and
        /// Utils._ArgOutdrType. It resets each item to white and black first, greys the items that
        /// are not connectable, and sets CnctNode to 1 for them or 0 for the others, which decides
        /// whether listView_ItemDrag removes them after a Move.
        /// </summary>
        public void NotConectIndoor_ColorChange()
        {
            if (g_parentForm == 1)
            {
                foreach (ListViewItemEx lvItem in listView.Items)
                {
                    lvItem.BackColor = Color.White;
                    lvItem.ForeColor = Color.Black;

                    if (STC_GLB.mgo_Dba.Is_Conectable_IndrModel(Utils._Series, Utils._ArgOutdrType, lvItem.INDR_Type, lvItem.INDR_Model) == false)
                    {
                        lvItem.BackColor = Color.LightCyan;
                        lvItem.ForeColor = Color.LightGray;
                        lvItem.CnctNode = 1;
                    }
                    else
                    {
                        lvItem.CnctNode = 0;
                    }
                }
                listView.Refresh();
            }

        }

        #endregion

        #region Outdoor Function

        /// <summary>
        /// The getter always returns null. Assigning a table rebuilds the list through
        /// disp_OutdoorDataTable.
        /// </summary>
        public DataTable DataSourseOutdoor
        {
            get { return null; }
            set { disp_OutdoorDataTable(value); }
        }

        /// <summary>
        /// Lists outdoor rows whose VRF_Index is 0. Each row shows its indoor count and gets a Tag
        /// built from status and index; if any of its options is in the excluded list, it is greyed
        /// and marked CnctNode 1.
        /// </summary>
        private void disp_OutdoorDataTable(DataTable pdt)
        {
            if (pdt == null) return;

            // All three lookup tables are loaded once per fill; only their RowFilter changes for
            // each row.
            DataView dvInd = new DataView(STC_GLB.mgo_Dba.Get_D_Indoor());
            DataView dvOption = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_OutdrOption", "", ""));
            DataView dvexcOption = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Excluded", "", ""));

            listView.Items.Clear();
            DataRow[] dr = pdt.Select("VRF_Index = 0");

            foreach (DataRow drc in dr)
            {
                // Counts indoor rows with the same series and outdoor index; the series goes
                // through Utils.StringAdd before it is placed in the filter.
                dvInd.RowFilter = string.Format("Series = {0} AND Outdr_Index = {1}", Utils.StringAdd(drc["Series"].ToString()), drc["Outdr_Index"].ToString());
                int _iCount = dvInd.Count;
                ListViewItemEx lvItem = new ListViewItemEx();

                // The count is shown in parentheses when the row's series differs from
                // Utils._Series. For example, 3 indoor units of another series show as "(3)".
                string _SeriesYn = drc["Series"].ToString() == Utils._Series ? "{0}" : "({0})";

                string _Text = drc["Series"].ToString() + "  " + drc["Outdr_UName"].ToString() + "  " + drc["OutDR_Name_G"].ToString() + "  " + string.Format(_SeriesYn, _iCount);
                lvItem.Text = _Text;
                int _Outdr_Status = STC_GLB.Cnvrt_int(0, drc["Outdr_Status"].ToString());
           
                // int.Parse throws on a null or non-numeric NetConv_Index.
                if (int.Parse(drc["NetConv_Index"].ToString()) == 0)
                {
                    // For example, status 2 and Outdr_Index 7 give "02O_007". With a non-zero
                    // NetConv_Index the "N_" form holds that index instead.
                    lvItem.Tag = "0" + _Outdr_Status.ToString() + "O_" + int.Parse(drc["Outdr_Index"].ToString()).ToString("000");
                }
                else
                {
                    lvItem.Tag = "0" + _Outdr_Status.ToString() + "N_" + int.Parse(drc["NetConv_Index"].ToString()).ToString("000");
                }

                // The raw status is the ImageIndex, which points into the first ten-image block.
                lvItem.ImageIndex = _Outdr_Status ;

                dvOption.RowFilter = string.Format("Series = {0} AND Outdr_Index = {1}", Utils.StringAdd(drc["Series"].ToString()), drc["Outdr_Index"].ToString());


                // The search stops at the first excluded option. One match is enough to grey the
                // item and set CnctNode 1.
                for (int j = 0; j < dvOption.Count; j++)
                {
                    dvexcOption.RowFilter = string.Format("Series = {0} AND Optn_ID = {1}", Utils.StringAdd(drc["Series"].ToString()), dvOption[j]["Optn_ID"].ToString());

                    if (dvexcOption.Count > 0)
                    {
                        lvItem.ForeColor = Color.LightGray;
                        lvItem.CnctNode = 1;
                        break;
                    }
                }


                listView.Items.Add(lvItem);
            }
        }

        #endregion

        #region SA Function

        /// <summary>
        /// The getter always returns null. Assigning a view rebuilds the list through
        /// disp_SADataTable.
        /// </summary>
        public DataView DataSourseSA
        {
            get { return null; }
            set { disp_SADataTable(value); }
        }

        public int SA_Status
        {
            get { return g_SA_Status; }
            set { g_SA_Status = int.Parse(value.ToString()); }
        }
        /// <summary>
        /// Lists every row of the view. Each row gets text from the series and node names, a status
        /// shifted by g_SA_Status, a Tag of flag, status, four-character kind and three-digit
        /// sequence, and an ImageIndex chosen by node kind.
        /// </summary>
        private void disp_SADataTable(DataView dtView)
        {
            if (dtView == null) return;

            listView.Items.Clear();

            DataView dv = dtView;

            for (int i = 0; i < dv.Count; i++)
            {
                DataRow drc = dv[i].Row;
                ListViewItemEx lvItem = new ListViewItemEx();
                string _Text = drc["Series"].ToString() + "  " + drc["Node_Uname"].ToString() + "  " + drc["Parent_Node_Uname"].ToString() + "  " + drc["Node_Name_G"].ToString();
                lvItem.Text = _Text;


                int _Outdr_Status = STC_GLB.Cnvrt_int(0, drc["Node_Status"].ToString());
                if (g_SA_Status != 0)
                {
                    _Outdr_Status += g_SA_Status;
                }
                // Node_Kind is cut or padded with spaces to exactly four characters, so the Tag
                // has a fixed layout and the switch below compares this fixed-width value. For
                // example, "ab" becomes "ab" followed by two spaces.
                string _Node_Knd = drc["Node_Kind"].ToString();
                if (_Node_Knd.Length > 4)
                {
                    _Node_Knd = _Node_Knd.Substring(0,4);
                }
                else if (_Node_Knd.Length < 4)
                {
                    _Node_Knd = _Node_Knd + "    ".Substring(0, 4- _Node_Knd.Length);
                }
                // int.Parse throws when SA_Seqno is empty or not a number.
                int _seqNo = int.Parse( drc["SA_Seqno"].ToString());

                // For example, status 1, kind "ab" padded to four characters, and sequence 5 give
                // "01ab  005".
                lvItem.Tag = "0" + _Outdr_Status.ToString() + _Node_Knd.ToString() + _seqNo.ToString("000");

                // Picks the start of the image block for the node kind and adds the status to it.
                switch (_Node_Knd)
                {
                    case enm_Ctrl_Knd.enm_Outd:
                        lvItem.ImageIndex = _Outdr_Status ;
                        break;
                    // The offset of 10 points into the IndrIcon block, 10–19.
                    case enm_Ctrl_Knd.enm_Indo:
                        lvItem.ImageIndex = _Outdr_Status + 10;
                        break;
                    case enm_Ctrl_Knd.enm_Netw:
                    case enm_Ctrl_Knd.enm_Lon:
                        lvItem.ImageIndex = _Outdr_Status + Utils._NetConvImgStrtIdx;
                        break;
                    case enm_Ctrl_Knd.enm_SC:
                    case enm_Ctrl_Knd.enm_scn:
                    case enm_Ctrl_Knd.enm_scnz:
                        lvItem.ImageIndex = _Outdr_Status + Utils._SysConImgStrtIdx;
                        break;
                    case enm_Ctrl_Knd.enm_SL:
                    case enm_Ctrl_Knd.enm_scnl:
                        lvItem.ImageIndex = _Outdr_Status + Utils._SysConLiteImgStrtIdx;
                        break;
                    case enm_Ctrl_Knd.enm_GR:
                    case enm_Ctrl_Knd.enm_grp:
                    case enm_Ctrl_Knd.enm_GRU:
                    case enm_Ctrl_Knd.enm_grpu:
                        lvItem.ImageIndex = _Outdr_Status + Utils._GroupRemoteImgStrtIdx;
                        break;
                    case enm_Ctrl_Knd.enm_TP:
                    case enm_Ctrl_Knd.enm_tch:
                    case enm_Ctrl_Knd.enm_tchz:
                        lvItem.ImageIndex = _Outdr_Status + Utils._TouchpanelImgStrtIdx;
                        break;
                    case enm_Ctrl_Knd.enm_CR:
                    case enm_Ctrl_Knd.enm_ctrl:
                        lvItem.ImageIndex = _Outdr_Status + Utils._CentalConImgStrtIdx;
                        break;
                    case enm_Ctrl_Knd.enm_R1:
                        lvItem.ImageIndex = _Outdr_Status + Utils._RBunit_1_ImgStrtIdx;
                        break;
                    case enm_Ctrl_Knd.enm_R4:
                    case enm_Ctrl_Knd.enm_R8:
                    case enm_Ctrl_Knd.enm_R12:
                        lvItem.ImageIndex = _Outdr_Status + Utils._RBunit_4_ImgStrtIdx;
                        break;
                    case enm_Ctrl_Knd.enm_mdbs:
                        lvItem.ImageIndex = _Outdr_Status + Utils._Modbus_Image_Index;
                        break;
                    case enm_Ctrl_Knd.enm_bac:
                    case enm_Ctrl_Knd.enm_bacz:
                        lvItem.ImageIndex = _Outdr_Status + Utils._Bacnet_Image_Index;
                        break;
                    // These kinds use the Modbus image block.
                    case enm_Ctrl_Knd.enm_bach:
                        lvItem.ImageIndex = _Outdr_Status + Utils._Modbus_Image_Index;
                        break;
                    case enm_Ctrl_Knd.enm_knx:
                        lvItem.ImageIndex = _Outdr_Status + Utils._Modbus_Image_Index;
                        break;
                    // Unlisted kinds keep whatever ImageIndex the new item already had.
                    default:
                        break;
                }
                
                listView.Items.Add(lvItem);
            }

        }

        #endregion

        #endregion

        /// <summary>
        /// Exposes the inner ListView. Changes made through it bypass this control's Tag and
        /// CnctNode handling.
        /// </summary>
        public ListView BaseControl
        {
            get { return listView; }
        }

        /// <summary>
        /// Disposes the designer container when there is one, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: listView sits at (2,2) inside a 126×150 control, and the Resize handler
        /// keeps that inset as the control changes size. SelectedIndexChanged and Resize are
        /// attached here; the other handlers are attached in init_ImageList.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Location = new System.Drawing.Point(2, 2);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(121, 143);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // 
            // Evviren_ListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView);
            this.Name = "Evviren_ListView";
            this.Size = new System.Drawing.Size(126, 150);
            this.Resize += new System.EventHandler(this.Evviren_ListView_Resize);
            this.ResumeLayout(false);

        }
    }
}
