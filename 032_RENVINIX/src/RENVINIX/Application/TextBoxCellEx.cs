/*
 * A DataGridView text cell that rewrites incoming values according to the RestrictionPattern of
 * its owning TextBoxColumnEx, and is edited through TextBoxEditingControlEx. SetValue turns NUM
 * values into plain integers and passes station patterns through StringCheck.ChangeStationString.
 * Whenever conversion fails, the raw value is stored instead. The TabStop flag is copied from the
 * column each time editing starts and is carried across Clone, because the grid builds cells from
 * the column's template.
 */
using System;
using System.Windows.Forms;
using NORREVO.Common;
using sup = MAT.Application.TextSupport;

namespace MAT.Application
{
    /// <summary>
    /// TextBoxセルクラス
    /// </summary>
    public class TextBoxCellEx : DataGridViewTextBoxCell, ISupportTabStop
    {
        #region フィールド
        /// <summary>
        /// Defaults to true; it is overwritten from the column in InitializeEditingControl and
        /// copied in Clone.
        /// </summary>
        private bool _tabStop;
        #endregion

        /// <summary>
        /// TextBoxCellExクラスのインスタンスを初期化します。
        /// </summary>
        public TextBoxCellEx()
            : base()
        {
            //Tabキー初期値
            _tabStop = true;
        }
        #region プロパティ
        /// <summary>
        /// Tabキーでフォーカス移動するかどうかを取得・設定します。
        /// </summary>
        public bool TabStop
        {
            set
            {
                _tabStop = value;
            }
            get
            {
                return _tabStop;
            }
        }

        #endregion

        #region イベント処理

        /// <summary>
        /// セルが編集モードに設定された際に呼び出せれます。
        /// </summary>
        /// <param name="rowIndex">編集モードに設定されるセルの行</param>
        /// <param name="initialFormattedValue">フォーマットされた値</param>
        /// <param name="dataGridViewCellStyle">編集時に適用するセルスタイル</param>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            //基本クラスの処理
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            //列に関連付けられているTextBoxColumnを取得
            TextBoxColumnEx baseColumn = this.DataGridView.Columns[this.ColumnIndex] as TextBoxColumnEx;
            // In a column of another type the cell keeps its own flag.
            if (baseColumn != null)
            {
                this.TabStop = baseColumn.TabStop;
            }
        }
        #endregion

        #region オーバーライドメソッド

        /// <summary>
        /// このセルで表示されている編集コントロールのランタイム型を返します。
        /// </summary>
        public override Type EditType
        {
            get
            {
                // The grid creates an instance of this type when a cell of this kind enters edit
                // mode.
                return typeof(TextBoxEditingControlEx); //事前に作成したIDataGridViewEditingControlを実装したクラス
            }
        }

        /// <summary>
        /// キーが押下された場合に呼び出されます。
        /// </summary>
        /// <param name="e">KeyEventArgsオブジェクト</param>
        /// <param name="rowIndex">編集対象のセルの行</param>
        protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
        {
            //基本クラスの処理
            base.OnKeyDown(e, rowIndex);
        }

        /// <summary>
        /// キーが押下された場合に呼び出されます。
        /// </summary>
        /// <param name="e">KeyPressEventArgsオブジェクト</param>
        /// <param name="rowIndex">編集対象のセルの行</param>
        protected override void OnKeyPress(KeyPressEventArgs e, int rowIndex)
        {
            //基本クラスの処理
            base.OnKeyPress(e, rowIndex);
        }

        /// <summary>
        /// セルの値を設定します。
        /// </summary>
        /// <param name="rowIndex">行</param>
        /// <param name="value">値</param>
        /// <returns>設定に成功した場合にはtrue。それ以外の場合にはfalse。</returns>
        protected override bool SetValue(int rowIndex, object value)
        {
            // Starts as the raw value, so every failure path below still stores something.
            object ConvValue = value;
            try
            {
                // Empty strings are stored unchanged; a null value throws here, and the catch
                // passes null on to the base.
                if (value.ToString().Length > 0)
                {
                    // If the column is not a TextBoxColumnEx, EvTextBox is null, the next access
                    // throws, and the raw value is kept.
                    TextBoxColumnEx EvTextBox = this.DataGridView.Columns[this.ColumnIndex] as TextBoxColumnEx;

                    StringCheck.DataKind DataType ;

                    if (EvTextBox.RestrictionPattern == (int)StringCheck.KeyPressPtn.NUM)
                    {
                        // Int32.Parse followed by ToString gives the plain integer form, so "007"
                        // is stored as "7". Text such as "12a", or a number beyond Int32 range,
                        // throws and the raw text is kept.
                        ConvValue = Int32.Parse(value.ToString()).ToString();

                    }
                    else if (EvTextBox.RestrictionPattern == (int)StringCheck.KeyPressPtn.TOP_80 
                                || EvTextBox.RestrictionPattern == (int)StringCheck.KeyPressPtn.BOT_80)
                    {
                          ConvValue = NORREVO.Common.StringCheck.ChangeStationString(value.ToString(), false);
                    }
                    else if (EvTextBox.RestrictionPattern == (int)StringCheck.KeyPressPtn.FROM_TO)
                    {
                        DataType = StringCheck.DataKind.Text;
                        // The uppercased text decides the data kind, but the original text is what
                        // gets converted. A result of 1 passes false to ChangeStationString;
                        // anything else passes true.
                        int Err = sup.GetDataType(value.ToString().ToUpper(), ref DataType);
                       
                        if (Err == 1)
                        {
                            ConvValue = NORREVO.Common.StringCheck.ChangeStationString(value.ToString(), false);
                        } else
                        {
                            ConvValue = NORREVO.Common.StringCheck.ChangeStationString(value.ToString(),true);
                        }
                    }
                    else
                    {
                        ConvValue = value;

                    }

                }
            }
            catch
            {
                ConvValue = value;
            }
            // Every path ends here, so the cell always receives either the converted value or the
            // original one.
            return base.SetValue(rowIndex, ConvValue);
        }



        public override string ToString()
        {
            string V = "";

            try
            {
                TextBoxColumnEx EvTextBox = this.DataGridView.Columns[this.ColumnIndex] as TextBoxColumnEx;

                if (EvTextBox.RestrictionPattern == (int)StringCheck.KeyPressPtn.NUM)
                {
                    // For NUM columns the base text is re-parsed as an integer; when parsing fails
                    // or the column is another type, the base text is returned as it is.
                    V = Int32.Parse(base.ToString()).ToString();
                }
                else
                {
                    V = base.ToString();
                }
            }
            catch
            {
                V = base.ToString();
            }
            return V;
        }


        public override object Clone()
        {
            TextBoxCellEx clone = base.Clone() as TextBoxCellEx;
            if (clone != null)
            {
                // base.Clone copies only the fields it knows about, so TabStop is carried over
                // here.
                clone.TabStop = this.TabStop;
            }
            return clone;
        }
        #endregion

    }
}
