/*
 * Defines a set of editor classes that all inherit from quadeNex.A and override EditValue in the
 * same way. Each one passes the caller's context, service provider and current value unchanged to
 * the inherited E method, adds one fixed integer of its own, and returns whatever E gives back.
 * The integer is the only thing that differs between the classes, so each editor's behaviour
 * depends entirely on E and that number. No class here declares fields or other members, so any
 * state lives in the base.
 */
using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{
    /// <summary>
    /// ComVisible(false) keeps this type out of COM type libraries and hides it from COM clients.
    /// Every class in this file repeats the attribute, and removing it from one class would expose
    /// only that class.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutFdmsregisterTypeEditor : quadeNex.A
    {
        /// <summary>
        /// This override keeps nothing of its own: context, provider and value go to E untouched,
        /// so any handling of null or unexpected values is E's, not this class's.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // 19 is the selector this editor hands to E. The numbers passed in this file are all
            // distinct, so reusing one would make two editors call E identically.
            return E(19, context, provider, value);
        }
    }

    /// <summary>
    /// A new editor follows the same shape: derive from quadeNex.A, keep ComVisible(false),
    /// override EditValue and pass a number that no other class here uses.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutFdmsretailTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Passes 20, one above the previous editor; the first four editors run 19 to 22
            // without a gap.
            return E(20, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutFdmsreversalTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Passes 21; the value E returns, not the value passed in, becomes this method's
            // result.
            return E(21, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutFdmssettleTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Passes 22, the last of the first consecutive run of numbers in this file.
            return E(22, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutGlobalbatchmgrTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The numbers jump here from 22 to 40, and no class in this file passes any value
            // between them.
            return E(40, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutGlobalbenefitTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(41, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutGlobalcardvalidatorTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Passes 42; the Global editors take 40 to 45 in the same order as their names.
            return E(42, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutGlobalchargeTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(43, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutGlobaldebitTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(44, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutGlobaltransactionsearchTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Passes 45, closing the Global run; the next editor passes 47.
            return E(45, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutPtechbenefitTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Passes 47, so 46 is skipped and no editor in this file passes it.
            return E(47, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutPtechcanadiandebitTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(48, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutPtechchargeTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(49, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutPtechdebitTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(50, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutPtechdetailrecordTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Passes 51; from 47 to 59 the Ptech editors take consecutive numbers in name order.
            return E(51, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutPtechecommerceTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(52, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutPtechgiftcardTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(53, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutPtechhealthcareTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(54, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutPtechhostsettleTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(55, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutPtechhotelTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(56, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutPtechmanualsettleTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(57, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutPtechretailTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(58, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutPtechreversalTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Passes 59, the last Ptech number; the Tsys editors start at 60.
            return E(59, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsysbenefitTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(60, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsysdebitTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Passes 62, so 61 is skipped here, although name order puts no class between this one
            // and the one that passes 60.
            return E(62, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsysdetailrecordTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(63, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsysecommerceTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(64, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsysgiftcardTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(65, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsyshcadjustmentTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The numbering leaves the 60s here: the editors from this class through
            // AboutTsyshctransactiondetailsTypeEditor pass 75 to 85, even though they sit between
            // the other Tsys editors in name order.
            return E(75, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsyshcbatchmgrTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(76, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsyshcbenefitTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(77, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsyshcdebitTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(78, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsyshcecommerceTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Passes 79; the next editor passes 81, so 80 is not used in this file.
            return E(79, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsyshclevel3TypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(81, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsyshcretailTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(82, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsyshcreversalTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(83, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsyshcterminalmgrTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(84, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsyshctransactiondetailsTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Passes 85, the highest number used in this file.
            return E(85, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsyshealthcareTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Passes 66 although it follows an editor that passes 85. The classes are laid out by
            // name, not by number, so position in the file does not show which numbers are free.
            return E(66, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsyslevel2TypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Passes 67; this class and the ones after it resume the run that stopped at 65.
            return E(67, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsyslevel3TypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(68, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsysretailTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return E(69, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsysreversalTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Passes 70; the next editor passes 72, so 71 is skipped.
            return E(70, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsyssettleTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Passes 72, and the following editor passes 73; 74 is not used by any class in this
            // file.
            return E(72, context, provider, value);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutTsysterminalmgrTypeEditor : quadeNex.A
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Passes 73, the last editor declared, though not the highest number.
            return E(73, context, provider, value);
        }
    }
}
