namespace NewVRF.Modure
{
    /// <summary>
    /// Preference values and slots that DataAccess_Class reads as Config_Cls.enm_Preference.* and
    /// Config_Cls.enm_LanguageText.* (004 reads its Inst_Const.Modure.Config_Cls the same way; no part holds
    /// the class). Every value below is the one the rest of NewVRF compares the same preference column with.
    /// </summary>
    public static class Config_Cls
    {
        public static class enm_Preference
        {
            /// <summary>Get_PatternNo_ML kind: the other callers pass 0 for cooling and 1 for heating.</summary>
            public const int Capa = 0;
            public const int Heating = 1;

            /// <summary>The imperial (inch/ft) value of the Piping preference (Utils.PIPING.INCH; the ft columns are read then).</summary>
            public const int Piping = 1;

            /// <summary>Unit kind: callers of Get_IndrOutdr_DXFData pass 1 for the outdoor, 0 for the indoor.</summary>
            public enum Device { Indoor = 0, Outdoor = 1 }

            /// <summary>Dimension preference: 0 mm, 1 inch.</summary>
            public enum Dimension { mm = 0, inch = 1 }

            /// <summary>Length preference (as NewVRF.enm_Length: 0 m, 1 ft).</summary>
            public enum Length { m = 0, ft = 1 }

            /// <summary>FlowPress preference: 0 airflow/pressure shown (enm_FlowPress.Enable; ChangeFlowPressEnable(0) is
            /// the fan-level case), 1 capacity only (AirFlow_Control(1) disables the airflow input).</summary>
            public enum Displayed { FlowPress = 0, Capacity = 1 }

            /// <summary>Report kind of Get_Connected_IndoorUnit: the callers pass 0 for the in-memory indoor table;
            /// V2 reads the report data.</summary>
            public enum Print_Type { Normal = 0, V2 = 1 }

            /// <summary>Preference column slots, in the order of Utils._strPref (as NewVRF.enm_Preference).</summary>
            public enum Preference
            {
                Language, Destination, Brand, Temperature, Airflow, Length, Capacity,
                Dimension, IndoorCondition, Piping, Weight, FlowPress, Press, Sound,
                Amp, Pct, Nos, DWBT, Power, Volume, Altitude, AshraeUse,
            }
        }

        /// <summary>Slots of DataAccessIF_Class.Get_Option_ShortName's array that R32 option rows read: 0 the kind's
        /// text, 1 the option's name (stored as OptnModel, as CF_Wiring stores _sArray[1] as OptnModel).</summary>
        public enum enm_LanguageText { Text = 0, Message = 1 }
    }
}
