/*
 * Names three Xcode system capabilities: Apple Pay, Apple Push, and iCloud.
 */
namespace UnityEditor.XCodeEditor
{


    public enum XCProjectSystemCapabilitiesType
    {
        XCProjectSystemCapabilitiesTypeApplePay,
        XCProjectSystemCapabilitiesTypeApplePush,
        XCProjectSystemCapabilitiesTypeAppleiCloud,
    }

}
