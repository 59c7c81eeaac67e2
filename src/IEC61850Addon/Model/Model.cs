/*
 * Describes a report's settings and its 16 optional-field flags. Reflection fills them from
 * attribute defaults, or from an XML element whose attribute names match property names. The flags
 * can also be filled from an integer bit mask, where a property's position among the public
 * properties is its bit. getOptionalField turns the flags back into that integer.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WorkspaceAddin.IEC61850Addon.Model
{
   public class ReportSettings
   {
      [DefaultValue("Dyn")]
      public string optFields { get; set; }

      [DefaultValue("Dyn")]
      public string bufTime { get; set; }

      [DefaultValue("Dyn")]
      public string trgOps { get; set; }

      [DefaultValue("Dyn")]
      public string intgPd { get; set; }

      [DefaultValue("Dyn")]
      public string datSet { get; set; }

      [DefaultValue("Dyn")]
      public string cbName { get; set; }


      /// <summary>
      /// Copies each XML attribute whose name exactly matches a property, such as bufTime.
      /// Properties without a matching attribute stay null, because this constructor does not apply
      /// the "Dyn" defaults.
      /// </summary>
      public ReportSettings(XmlElement rSettings)
      {


       foreach (var item in GetType().GetProperties())
          {
             if (rSettings.HasAttribute(item.Name))
             {
                item.SetValue(this, rSettings.GetAttribute(item.Name), null);
             }
          }
      }
       public ReportSettings ()
       {
          setDefaultValues(this);
       }
       /// <summary>
       /// Sets every property of any object that carries a DefaultValueAttribute to that value. An
       /// exception is passed to the Logger, and properties set before it keep their values.
       /// </summary>
       public void setDefaultValues(Object pComponent)
       {

          try
          {

             if (pComponent != null)
             {
                // Obtains all the properties of the component.
                foreach (PropertyDescriptor p in
                  TypeDescriptor.GetProperties(pComponent))
                {

                   // Obtains all the attributes from the property. 
                   DefaultValueAttribute attributes =
                     (DefaultValueAttribute)
                     p.Attributes[typeof(DefaultValueAttribute)];

                   //Validation to avoid exceptions.
                   if (attributes != null)
                   {

                      // Sets properties to their default values.
                      p.SetValue(pComponent, attributes.Value);

                   }

                }
             }

          }
          catch (Exception e)
          {
             // Error display
             Logger.getInstance().catchUnhandled(e, "setDefaultValues");
          }
       }
   }

   /// <summary>
   /// The bit order of the optional-field value is the declaration order of these properties:
   /// entryID is bit 0, configRef is bit 15.
   /// </summary>
   public class OptionalField
   {
      [DefaultValue( false)]
      public bool entryID { get; set; }
      [DefaultValue(false)]
      public bool bufOvfl { get; set; }
      [DefaultValue(false)]
      public bool dataRef { get; set; }
      [DefaultValue(true)]
      public bool dataSet { get; set; }
      [DefaultValue(false)]
      public bool reasonCode { get; set; }
      [DefaultValue(false)]
      public bool timeStamp { get; set; }
      [DefaultValue(false)]
      public bool seqNum { get; set; }
      [DefaultValue(false)]
      public bool UnusedOption2 { get; set; }
      [DefaultValue(false)]
      public bool UnusedOption3 { get; set; }
      [DefaultValue(false)]
      public bool UnusedOption4 { get; set; }
      [DefaultValue(false)]
      public bool UnusedOption5 { get; set; }
      [DefaultValue(false)]
      public bool UnusedOption6 { get; set; }
      [DefaultValue(false)]
      public bool UnusedOption7 { get; set; }
      [DefaultValue(false)]
      public bool UnusedOption8 { get; set; }
      [DefaultValue(false)]
      public bool Segmentation { get; set; }
      [DefaultValue(false)]
      public bool configRef { get; set; }

      /// <summary>
      /// Example: 10 gives "1010", reversed to "0101", so entryID false, bufOvfl true, dataRef
      /// false, dataSet true. Properties for higher bits keep their C# default of false, not their
      /// DefaultValue.
      /// </summary>
      internal OptionalField(int optional)
      {


            // Base-2 conversion drops leading zeros, so the string is only as long as the highest
            // set bit. Reversing it puts bit 0 at index 0, in line with the first property. An
            // input of 0 gives "0", which sets only entryID.
            string binString = Reverse(Convert.ToString(optional, 2));
          Debug.Print(binString);
          var optFields = this.GetType().GetProperties();

          int index = 0;
          foreach (char b in binString.ToCharArray())
          {
             optFields[index].SetValue(this, CharConvert(b), null);
             index++;
          }
      }

      /// <summary>
      /// Convert.ToBoolean accepts True or False in any letter case; other text, such as 1, throws
      /// FormatException out of the constructor.
      /// </summary>
      internal OptionalField(XmlElement optionalElement)
      {
         foreach (var item in GetType().GetProperties())
         {
            if(optionalElement.HasAttribute (item.Name))
            {
               item.SetValue(this, Convert.ToBoolean ( optionalElement.GetAttribute(item.Name)), null);
            }
         }

      }

      public static string Reverse(string s)
      {
         char[] charArray = s.ToCharArray();
         Array.Reverse(charArray);
         return new string(charArray);
      }
 
      public List<string> AsList()
      {
          return new List<string>();
      }

      public static bool CharConvert(char c)
      {
        return (c == '1');  
      }

      public char BoolConvert (bool b)
      {
         if (b)
           {
              return '1';
           }
         else
           {
              return '0';
           }
      }
      /// <summary>
      /// Inverse of the integer constructor. With only dataSet true (property 3), the string is
      /// 0001 then twelve zeros, reversed to twelve zeros then 1000, which gives 8.
      /// </summary>
      public int getOptionalField()
      {
         return Convert.ToInt32(getBinaryString(16), 2);
      }

      /// <summary>
      /// Property 0 is written first, then the string is reversed, so property 0 becomes the least
      /// significant digit; propCount must not exceed the property count.
      /// </summary>
      private string getBinaryString(int propCount)
      {
         string binString = "";
         var properties = GetType().GetProperties();
         for (int i = 0; i < propCount; i++)
         {
            binString += BoolConvert((bool)properties[i].GetValue(this, null)).ToString();
         }
         return Reverse(binString);
      }

      /// <summary>
      /// Unlike the integer constructor, character i sets property i with no reversal. A string
      /// shorter than propCount throws part-way; this is logged, and properties already set keep
      /// their new values.
      /// </summary>
      private void setProperties( string binString, int propCount ) 
      {
         try
         {
            var properties = GetType().GetProperties();
            for (int i = 0; i < propCount; i++)
            {
               properties[i].SetValue(this, CharConvert(binString[i]), null);
            }
         }
         catch (Exception e)
         {
         Logger.getInstance().catchUnhandled(e, "setServerBlockProperties");
         }
      }
   }
}
