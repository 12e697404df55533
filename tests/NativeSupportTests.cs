/*
 * Tests the native-backed wrappers: sound device parts are made and disposed, and the audio core
 * is readied. Site metadata drops its native pointer, and gcroot strings and language support
 * set-up work.
 */
using Xunit;

namespace MetaWebEx.Tests
{
	public class NativeSupportTests
	{
		[Fact]
		public unsafe void SoundDevicePartsAreMadeAndDisposedAndTheAudioCoreIsReadied()
		{
			using (new PlaybackDeviceProviderManaged())
			{
				// The provider must have readied the shared audio core by the time its constructor
				// returns.
				Assert.Equal(1, Module1.GetAudioCore()->IsReady);
			}
			new SoundDeviceUtilsManaged().Dispose();
			new SystemDefaultPlaybackDeviceResetterManaged().Dispose();
		}

		[Fact]
		public unsafe void SiteMetadataHasNoNativeObjectOnceDisposed()
		{
			SiteMetadataManaged siteMetadata = new SiteMetadataManaged();
			siteMetadata.Dispose();
			Assert.True(siteMetadata.GetNative() == null);
		}

		[Fact]
		public unsafe void RootStringsAreKeptAndLanguageSupportLeavesItsMessage()
		{
			gcroot root;
			Module1.AllocRoot(&root);
			Module1.SetRootString(&root, "text");
			Assert.Equal("text", Module1.GetRootString(&root));
			Module1.FreeRoot(&root);
			// FreeRoot must leave the root's 4 bytes zero.
			Assert.Equal(0, *(int*)&root);

			CrtImplementationDetails.LanguageSupport languageSupport = default(CrtImplementationDetails.LanguageSupport);
			Module1.AllocRoot(&languageSupport.ErrorMessage);
			Module1.InitializeLanguageSupport(&languageSupport);
			Assert.Equal("The C++ module failed to load.\n", Module1.GetRootString(&languageSupport.ErrorMessage));
			Assert.Equal(1, languageSupport.IsInitialized);
			Module1.FreeRoot(&languageSupport.ErrorMessage);
		}
	}
}
