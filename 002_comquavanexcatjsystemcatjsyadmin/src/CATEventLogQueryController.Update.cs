namespace com.quavanex.catjsystem.catjsyadmin {
    using System;
    using com.quavanex.catjsystem.catjsyeventlog;
    using com.quavanex.catjsystem.catjsypersistency;
    using com.quavanex.catjdialog;

    public partial class CATEventLogQueryController {

        public partial class FieldSelection {

            // <summary> Takes the value and comparator the edit controls show for this field,
            // which is then selected: an integer for an integer column, a date in the edit
            // format for a date column, an item for an enumeration. A value not of its column's
            // type is refused with a CATDialogError and the field keeps its previous value. </summary>
            public virtual void update() {
                CATEventLogQueryController c = this.cATEventLogQueryController;
                object value;
                if ((this._column is CATEvent.CATColumnEnum)) {
                    int item = ((CATEvent.CATColumnEnum)(this._column)).getValue(c._SelectEnum.getSelection());
                    if (item < 0)
                        throw new CATDialogError("Invalid value", "Choose a value of " + this._column.getName() + ".");
                    value = new java.lang.Integer(item);
                }
                else {
                    string text = c._SelectValue.getText();
                    if ((this._column is CATColumnInteger)) {
                        try {
                            value = new java.lang.Integer(java.lang.Integer.parseInt(text.Trim()));
                        }
                        catch (java.lang.NumberFormatException) {
                            throw new CATDialogError("Invalid value", "[" + text + "] is not an integer.");
                        }
                    }
                    else if ((this._column is CATColumnDate)) {
                        try {
                            value = new java.text.SimpleDateFormat(c._SelectFormat.getText()).parse(text.Trim());
                        }
                        catch (java.text.ParseException) {
                            throw new CATDialogError("Invalid value", "[" + text + "] is not a date of the form " + c._SelectFormat.getText() + ".");
                        }
                    }
                    else
                        value = text;
                }
                this._value = value;
                this._comparator = System.Math.Max(0, c._SelectComparator.getSelectionIndex());
                this._selected = true;
                c.refreshContent();
            }
        }
    }
}
