/*
 * Persists one timestamp and an integer index to a single file under the app's persistent data
 * path, using the CylaLin serializer for both loading and saving.
 */
using System;

namespace EverydayReward
{
    [Serializable]
    public class SerializableData
    {
        /// <summary>
        /// Appended directly to the persistent data path, so the leading slash serves as the path
        /// separator.
        /// </summary>
        private static string filename = "/er";

        /// <summary>
        /// The time is stored as separate integer parts, so anything finer than a millisecond is
        /// lost and a reloaded value always has an unspecified DateTime kind.
        /// </summary>
        private int _year;
        private int _month;
        private int _day;
        private int _hour;
        private int _minute;
        private int _second;
        private int _millisecond;

        private int _index;

        public DateTime LastTimePoint
        {
            get
            {
                // On a fresh instance every part is zero, and a zero year, month or day is out of
                // range, so this getter and ToString throw until the setter has run once.
                return new DateTime(this._year, this._month, this._day, this._hour, this._minute, this._second, this._millisecond);
            }
            set
            {
                this._year = value.Year;
                this._month = value.Month;
                this._day = value.Day;
                this._hour = value.Hour;
                this._minute = value.Minute;
                this._second = value.Second;
                this._millisecond = value.Millisecond;
            }
        }

        public int Index
        {
            get
            {
                return this._index;
            }
            set
            {
                this._index = value;
            }
        }

        public static SerializableData Load()
        {
            return CylaLin.Serializer.Deserialize<SerializableData>(UnityEngine.Application.persistentDataPath + filename);
        }

        public static void Save(SerializableData _dataToSave)
        {
            CylaLin.Serializer.Serialize(_dataToSave, UnityEngine.Application.persistentDataPath + filename);
        }

        public override string ToString()
        {
            return string.Format("SerializableData: lastTimePoint: {0}, index: {1}", this.LastTimePoint, this.Index);
        }
    }
}
