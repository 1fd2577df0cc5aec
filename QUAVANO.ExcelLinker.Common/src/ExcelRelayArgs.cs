/*
 * Carries one relay event from the Excel side over WCF, recording the trigger kind, the token text
 * and the cell that raised it by row, column number and column name.
 */
using System;
using System.Runtime.Serialization;

namespace QUAVANO.ExcelLinker.Common
{
    [DataContract(Name= "ExcelRelayArgs", Namespace= "QUAVANO.ExcelLinker")]
    public class ExcelRelayArgs : EventArgs
    {
        [DataMember(Name = "RelayNo")]
        public int RelayNo
        {
            get;
            private set;
        }

        [DataMember(Name = "TriggerType")]
        public ExcelRelayTriggerType TriggerType
        {
            get;
            private set;
        }

        [DataMember(Name = "ColumnName")]
        public string ColumnName
        {
            get;
            private set;
        }

        [DataMember(Name = "ColumnNoInExcel")]
        public int ColumnNoInExcel
        {
            get;
            private set;
        }

        /// <summary>
        /// This is the only serialized value with a public setter, so it can be filled in after
        /// construction; until then the constructor leaves it at -1.
        /// </summary>
        [DataMember(Name = "ColumnNoInSELDAREX")]
        public int ColumnNoInSELDAREX
        {
            get;
            set;
        }

        [DataMember(Name = "TokenData")]
        public string TokenData
        {
            get;
            private set;
        }

        /// <summary>
        /// This has no DataMember attribute, so it is not serialized, and a received instance holds
        /// the default false.
        /// </summary>
        public bool IsProcessed
        {
            get; set;
        }

        [DataMember(Name = "RowNoInExcel")]
        public int RowNoInExcel
        {
            get;
            private set;
        }

        /// <summary>
        /// Every serialized value except ColumnNoInSELDAREX is fixed here, because the other
        /// setters are private.
        /// </summary>
        public ExcelRelayArgs(int relayNo, ExcelRelayTriggerType triggerType, string tokenData, string columnName, int rowNoInExcel, int columnNoInExcel)
        {
            this.RelayNo = relayNo;
            this.TriggerType = triggerType;
            this.TokenData = tokenData;
            this.RowNoInExcel = rowNoInExcel;
            this.ColumnNoInExcel = columnNoInExcel;
            this.ColumnName = columnName;
            this.ColumnNoInSELDAREX = -1;
        }
    }
}
