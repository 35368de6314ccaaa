/*
 * Maps data type identifiers between the scope's enumeration and the ADS enumeration in both
 * directions. Anything without a counterpart becomes VOID rather than causing an exception.
 */
using System.Linq;
using TwinCAT.Ads;

namespace TwinCAT.Scope2.Communications
{
   public static class DataTypeConverter
   {

       /// <summary>
      /// changes the type from scope2 to ads
      /// </summary>
      public static AdsDatatypeId Scope2ToAdsDatatype(Scope2DataType inType)
      {
         switch (inType)
         {
            case Scope2DataType.VOID: return AdsDatatypeId.ADST_VOID;
            case Scope2DataType.BIT: return AdsDatatypeId.ADST_BIT;
            case Scope2DataType.INT16: return AdsDatatypeId.ADST_INT16;
            case Scope2DataType.INT32: return AdsDatatypeId.ADST_INT32;
            case Scope2DataType.INT64: return AdsDatatypeId.ADST_INT64;
            case Scope2DataType.INT8: return AdsDatatypeId.ADST_INT8;
            case Scope2DataType.REAL32: return AdsDatatypeId.ADST_REAL32;
            case Scope2DataType.REAL64: return AdsDatatypeId.ADST_REAL64;
            case Scope2DataType.UINT16: return AdsDatatypeId.ADST_UINT16;
            case Scope2DataType.UINT32: return AdsDatatypeId.ADST_UINT32;
            case Scope2DataType.UINT64: return AdsDatatypeId.ADST_UINT64;
            case Scope2DataType.UINT8: return AdsDatatypeId.ADST_UINT8;
            // BIT_ARRAY_8 shares the ADS byte type with UINT8, so the mapping cannot be reversed
            // for it: ADST_UINT8 converts back to UINT8, never to BIT_ARRAY_8.
            case Scope2DataType.BIT_ARRAY_8: return AdsDatatypeId.ADST_UINT8;
            // Any scope type not listed, including numbers cast to the enumeration outside its
            // named values, becomes ADST_VOID.
            default: return AdsDatatypeId.ADST_VOID;
         }

      }

      /// <summary>
      /// changes the type from ads to scope2
      /// </summary>
      public static Scope2DataType AdsToScope2Datatype(AdsDatatypeId inType)
      {
         // Some ADS types are named explicitly but still yield VOID, exactly like unlisted ones:
         // big types, 80-bit reals, strings, wide strings and the MAXTYPES marker.
         switch (inType)
         {
            case AdsDatatypeId.ADST_BIGTYPE: return Scope2DataType.VOID;
            case AdsDatatypeId.ADST_BIT: return Scope2DataType.BIT;
            case AdsDatatypeId.ADST_INT16: return Scope2DataType.INT16;
            case AdsDatatypeId.ADST_INT32: return Scope2DataType.INT32;
            case AdsDatatypeId.ADST_INT64: return Scope2DataType.INT64;
            case AdsDatatypeId.ADST_INT8: return Scope2DataType.INT8;
            case AdsDatatypeId.ADST_MAXTYPES: return Scope2DataType.VOID;
            case AdsDatatypeId.ADST_REAL32: return Scope2DataType.REAL32;
            case AdsDatatypeId.ADST_REAL64: return Scope2DataType.REAL64;
            case AdsDatatypeId.ADST_REAL80: return Scope2DataType.VOID;
            case AdsDatatypeId.ADST_STRING: return Scope2DataType.VOID;
            case AdsDatatypeId.ADST_UINT16: return Scope2DataType.UINT16;
            case AdsDatatypeId.ADST_UINT32: return Scope2DataType.UINT32;
            case AdsDatatypeId.ADST_UINT64: return Scope2DataType.UINT64;
            case AdsDatatypeId.ADST_UINT8: return Scope2DataType.UINT8;
            case AdsDatatypeId.ADST_VOID: return Scope2DataType.VOID;
            case AdsDatatypeId.ADST_WSTRING: return Scope2DataType.VOID;
            default:
               break;
         }
         // Reached through the default break for any ADS type not named above.
         return Scope2DataType.VOID;
      }
   }
}
