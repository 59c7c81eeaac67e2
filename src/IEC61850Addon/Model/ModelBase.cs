/*
 * Base for every config tree node, giving each one a GUID, capability flags and positional
 * property mapping. setDefaultValues fills properties from their DefaultValue attributes.
 * setProperties and getProperties convert between config lines and the first N public properties
 * by position, mapping names in the bools list between "1"/"0" and "True"/"False". GetConfigLines
 * splits a line list into header-delimited blocks, and GetContextItems turns the flags into menu
 * entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WorkspaceAddin.IEC61850Addon.ViewControl;

namespace WorkspaceAddin.IEC61850Addon.Model
{
   public class ModelBase:Context
    {
      /// <summary>
      /// Replaced by a new GUID in the constructor; it is the key under which nodes are added to
      /// and removed from the shared registries.
      /// </summary>
      public string GUID = "";

       /// <summary>
       /// Property names held as "True"/"False" in the model and as "1"/"0" in config lines.
       /// </summary>
       private string[] bools = new string[] { "UsePreDefRepSet", "Dchg", "Qchg", "Dupd", "Period", "Gi"};

       protected bool isEditable;
       protected bool isCreateAble;
       protected bool isDeleteAble;
       protected bool isConnectAble;

        public ModelBase()
        {
            GUID = Guid.NewGuid().ToString();
        }


        /// <summary>
        /// Properties without a DefaultValue keep their value; if a setter throws, the error is
        /// logged and the remaining properties are not set.
        /// </summary>
        public void setDefaultValues(object pComponent)
        {
            try
            {
                if (pComponent != null)
                {
                    foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(pComponent))
                    {
                        DefaultValueAttribute attrib = (DefaultValueAttribute)p.Attributes[typeof(DefaultValueAttribute)];
                        if (attrib != null)
                        {
                            p.SetValue(pComponent, attrib.Value); //set default value  
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.getInstance().catchUnhandled(e, "setDefaultValues");
            }
        }

       /// <summary>
       /// For each i below propCount, the i-th line goes to the i-th public property from
       /// reflection, so lines must be in property order. For a name in bools, a line of "1"
       /// becomes "True" and anything else "False". A short list or a non-string property throws,
       /// is logged, and leaves the earlier properties set.
       /// </summary>
       public void setProperties(List<string> propertys, int propCount)
       {
           try
           {
               Type t = this.GetType();
               var properties = t.GetProperties();
               for (int i = 0; i < propCount; i++)
               {
                   if(!(bools.Any(item => item == properties[i].Name )))
                   {
                       properties[i].SetValue(this, propertys[i], null);
                   }
                   else
                   {
                       properties[i].SetValue(this, (propertys[i]=="1").ToString(), null);
                   }
               }
           }
           catch(Exception e)
           {
               Logger.getInstance().catchUnhandled(e, "setServerBlockProperties");
           }
       }

       /// <summary>
       /// Reverse of setProperties: bools values go back to "1" or "0" and other text is kept, so
       /// Dchg "True" writes "1". Unlike setProperties there is no catch, so errors reach the
       /// caller.
       /// </summary>
       public List<string> getProperties(int propCount)
       {
           Type t = this.GetType();
           var properties = t.GetProperties();
           List<string> settings = new List<string>();
           for (int i = 0; i < propCount; i++)
           {
               System.Diagnostics.Debug.Print(properties[i].Name);
               string value = string.Empty;
               if (!(bools.Any(item => item == properties[i].Name)))
               {
                   value = properties[i].GetValue(this, null).ToString();
               }
               else
               {
                   value = properties[i].GetValue(this, null).ToString();
                   if (value == "True" || value == "true")
                   {
                       value = @"1";
                   }
                   else if (value == "False" || value == "false")
                   {
                       value = @"0";
                   }
               }
               settings.Add(value);
           }
           return settings;
       }

       /// <summary>
       /// Finds the next header line matching the predicate at or after lastIndex and returns the
       /// lines between it and the following header (or end of list). The return value is the
       /// following header's index, so passing it back in walks blocks in order. Example: headers
       /// at 2 and 7 with lastIndex 0 give lines 3..6 and return 7. Without a header at or after
       /// lastIndex there are no lines, and the line count is returned.
       /// </summary>
       public int GetConfigLines(List<string> Outerlines, int lastIndex, out List<string> matchedLines, Predicate<string> match)
       {
           int first = Outerlines.FindIndex(lastIndex, match);
           if (first == -1)
           {
               matchedLines = new List<string>();
               return Outerlines.Count;
           }
           // The search resumes after the header so the same header is not found again.
           lastIndex = Outerlines.FindIndex(first + 1, match);
           if (lastIndex == -1)
           {
               lastIndex = Outerlines.Count;
           }
           matchedLines = Outerlines.GetRange(first + 1, lastIndex - (first + 1));
           return lastIndex;
       }

        public virtual string VisibleName()
        {
            return string.Empty;
        }

        public virtual ModelBase GetParent()
        {
            return null;
        }

        public virtual List<RepVariable> GetVariables()
        {
            return new List<RepVariable>();
        }

        public virtual ModelBase NewSub()
        {
            return null;
        }

        public virtual void Delete() { }


        public virtual List<ContextItems> GetContextItems()
        {
            // Entries keep a fixed order: New_Driver, the flag-dependent items, then the variable
            // and expand/collapse entries after separators.
            List<ContextItems> Items = new List<ContextItems>();
            Items.Add(ContextItems.New_Driver);
            if (isConnectAble)
            {
                Items.Add(ContextItems.Create_RemaSupervision);
            }
            if (isCreateAble)
            {
                Items.Add(ContextItems.Seperator);
                Items.Add(ContextItems.New);
                
                
            }
            if (isEditable)
            {
                Items.Add(ContextItems.Edit);
              
            }

            if (isDeleteAble)
            {
                Items.Add(ContextItems.Delete);
            }
            Items.Add(ContextItems.Seperator);
            Items.Add(ContextItems.Create_Variables);
            Items.Add(ContextItems.Create_All_Variables);
            Items.Add(ContextItems.Seperator);
            Items.Add(ContextItems.Expand_All);
            Items.Add(ContextItems.Collapse_All);
            return Items;
        }
    }
}
