/*
 * Supplies the iOS Facebook implementation to the compiled loader, fetching an IOSFacebook
 * component and adding one when none exists.
 */
namespace Facebook
{
    using UnityEngine;

    public class IOSFacebookLoader : global::FB.CompiledFacebookLoader
    {
        protected override IFacebook fb
        {
            get
            {
                return FBComponentFactory.GetComponent<IOSFacebook>(IfNotExist.AddNew);
            }
        }
    }
}
