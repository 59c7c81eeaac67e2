/*
 * Holds one scaling control per drawable symbol type, created once and shared through GetInstance.
 * The private constructor builds a control for every SymbolType except UNKNOWN, LINE_V, LINE_H and
 * DESC, reading its X and Y factors from the add-in settings, and GetScalingBySymbol looks them up
 * by symbol name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace WorkspaceAddin._850_SSD_Addon
{
    class ScalingItems
    {
        private static ScalingItems instance;
        public static ScalingItems GetInstance()
        {
            if (instance == null)
            {
                instance = new ScalingItems();
            }
            return instance;
        }

        public List<usrScalingFactor> ScalingControls
        {
            get
            {
                return scalingControls;
            }
        }

        private List<usrScalingFactor> scalingControls = new List<usrScalingFactor>();

        private ScalingItems()
        {
           
            Array symbolTypes = Enum.GetValues(typeof(SymbolType));
            foreach (SymbolType type in symbolTypes)
            {
                if(type!=SymbolType.UNKNOWN && type != SymbolType.LINE_V && type!=SymbolType.LINE_H
                    && type!= SymbolType.DESC)
                    { 
                    usrScalingFactor uScalingFactor = new usrScalingFactor();
                    uScalingFactor.LabelText = type.ToString();
                    IEC_850_SSD_Addon_Settings scalingSettings = new IEC_850_SSD_Addon_Settings();
                    // int.Parse throws if a stored setting is not an integer, which aborts the
                    // constructor and so GetInstance.
                    uScalingFactor.XScaling = int.Parse(scalingSettings[type.ToXAccesor()].ToString());
                    uScalingFactor.YScaling = int.Parse(scalingSettings[type.ToYAccesor()].ToString());
                    scalingControls.Add(uScalingFactor);
                  }
            }
        }
        public void GetScalingBySymbol(SymbolType pSymbol, out int pX, out int pY)
        {
            // Falls back to a factor of 1 on both axes when no control has the symbol's name, and
            // also when Single throws, for example on duplicate labels.
            if (!scalingControls.Any(item=>item.LabelText == pSymbol.ToString()))
            {
                pY = 1; pX = 1;
                return;
            }
            try
            {
                usrScalingFactor uScalingFactor = scalingControls.Where(item => item.LabelText == pSymbol.ToString()).Single();
                pX = uScalingFactor.XScaling;
                pY = uScalingFactor.YScaling;
            }
            catch(Exception ex)
            {
                pX = 1;pY = 1;
                Debug.Print(ex.Message);
            }
        }
    }

}
