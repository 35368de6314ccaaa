/*
 * Picks the ISampleOperations implementation that matches a bool or numeric element type, so
 * generic sample code can get type-specific operations through one call.
 */
using System;

namespace TwinCAT.Scope2.Communications
{
    public struct SampleOperations
    {
        public static ISampleOperations<T> InitSampleOperations<T>()
        {
            ISampleOperations<T> operations = null;
            Type type=typeof(T);
 
            // Each branch compares T with one exact type and casts a default instance of the
            // matching operations type; the as cast yields null if that type does not implement
            // ISampleOperations for T.
            if (type == typeof(bool)) operations = default(boolSampleOperations) as ISampleOperations<T>;
            else if (type == typeof(sbyte)) operations = default(sbyteSampleOperations) as ISampleOperations<T>;
            else if (type == typeof(Int16)) operations = default(shortSampleOperations) as ISampleOperations<T>;
            else if (type == typeof(int)) operations = default(intSampleOperations) as ISampleOperations<T>;
            else if (type == typeof(long)) operations = default(longSampleOperations) as ISampleOperations<T>;
            else if (type == typeof(float)) operations = default(floatSampleOperations) as ISampleOperations<T>;
            else if (type == typeof(double)) operations = default(doubleSampleOperations) as ISampleOperations<T>;
            else if (type == typeof(byte)) operations = default(byteSampleOperations) as ISampleOperations<T>;
            else if (type == typeof(UInt16)) operations = default(ushortSampleOperations) as ISampleOperations<T>;
            else if (type == typeof(UInt32)) operations = default(uintSampleOperations) as ISampleOperations<T>;
            else if (type == typeof(UInt64)) operations = default(ulongSampleOperations) as ISampleOperations<T>;
            // Null for any T not tested above, such as char or decimal, so callers must check the
            // result.
            return operations;
        }
    }
}
