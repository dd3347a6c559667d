/*
 * Stores four song settings passed in through setters; nothing in this class reads them back.
 */
namespace GuitarGodsV1._0.Songs
{
    class CSongPlayer
    {
        int range;
        float pitch;
        float length;
        int chordAmount;

        public void SetChordNumber(int xChordAmount)
        {
            chordAmount = xChordAmount;

        }
        /// <summary>
        /// The int argument is widened to float for storage, so SetPitch(3) stores 3.0.
        /// </summary>
        public void SetPitch(int xPitch)
        {
            pitch = xPitch;
        }
        public void SetLength(int xLength)
        {
            length = xLength;
        }
        public void SetRange(int xRange)
        {
            range = xRange;
        }

    }
}
