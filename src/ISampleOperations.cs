using System;
using System.IO;

namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// The interface represents the read and write operations of samples and types.
    /// </summary>
    public interface ISampleOperations<T>
    {
        /// <summary>
        /// Determines whether a value is greater than another.
        /// </summary>
        bool Greater(T v1, T v2);

        /// <summary>
        /// Determines whether a value is greater than another.
        /// </summary>
        bool Greater(T v1, double v2);

        /// <summary>
        /// Determines whether a value is greater than or equal to another.
        /// </summary>
        bool GreaterEqual(T v1, T v2);

        /// <summary>
        /// Determines whether a value is greater than or equal to another.
        /// </summary>
        bool GreaterEqual(T v1, double v2);

        /// <summary>
        /// Determines whether a value is smaller than another.
        /// </summary>
        bool Smaller(T v1, T v2);

        /// <summary>
        /// Determines whether a value is smaller than another.
        /// </summary>
        bool Smaller(T v1, double v2);

        /// <summary>
        /// Determines whether a value is smaller than or equal to another.
        /// </summary>
        bool SmallerEqual(T v1, T v2);

        /// <summary>
        /// Determines whether a value is smaller than or equal to another.
        /// </summary>
        bool SmallerEqual(T v1, double v2);

        /// <summary>
        /// Determines whether two values are equal.
        /// </summary>
        bool Equal(T v1, T v2);

        /// <summary>
        /// Determines whether two values are equal.
        /// </summary>
        bool Equal(T v1, double v2);

        /// <summary>
        /// Replaces a value infinity.
        /// </summary>
        T ReplaceInfinity(T val);

        /// <summary>
        /// Reads from the binary input stream.
        /// </summary>
        T Read(BinaryReader adsReader);

        /// <summary>
        /// Reads from the binary input stream.
        /// </summary>
        T[] ReadBlock(BinaryReader adsReader, uint count);

        /// <summary>
        /// Reads from the binary input stream.
        /// </summary>
        T ReadInvers(BinaryReader dataReader);

        /// <summary>
        /// Writes to the binary output stream.
        /// </summary>
        void Write(BinaryWriter adsWriter, T value);

        /// <summary>
        /// Writes to the binary output stream.
        /// </summary>
        void WriteBlock(BinaryWriter adsWriter, T[] values);

        /// <summary>
        /// Convert from ADS buffer.
        /// </summary>
        T FromAdsBuffer(byte[] buffer);

        /// <summary>
        /// Convert to ADS buffer.
        /// </summary>
        byte[] ToAdsBuffer(T value);

        /// <summary>
        /// Get element size.
        /// </summary>
        int GetSize(int samples);
    }
}
