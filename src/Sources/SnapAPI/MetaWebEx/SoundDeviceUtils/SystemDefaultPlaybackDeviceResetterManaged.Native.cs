/*
 * Deletes the native resetter once and nulls the pointer, so a second dispose finds null and does
 * nothing.
 */
namespace MetaWebEx
{
    public partial class SystemDefaultPlaybackDeviceResetterManaged
    {
        private unsafe void DoDisownedDispose()
        {
            if (m_pSystemDefaultPlaybackDeviceResetter != null)
            {
                Module1.delete(m_pSystemDefaultPlaybackDeviceResetter, 4u);

                m_pSystemDefaultPlaybackDeviceResetter = null;
            }
        }
    }
}
