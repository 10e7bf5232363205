/*
 * Declares just the Outlook COM types used to build a new mail message: a mail item with
 * recipients, subject, HTML body, attachments and a Display call; the attachment collection it
 * adds files to; and the item-type enumeration. Each type carries a TypeIdentifier plus the GUID
 * or type-library identity of its Outlook counterpart, so the runtime treats it as equivalent to
 * Outlook's own type. The GUIDs and names must not change.
 */
namespace Microsoft.Office.Interop.Outlook
{
    using Microsoft.Office.Interop.Outlook;
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Calls reach the COM object by the DispId on each accessor, and a property's getter and
    /// setter share one id, as Subject does with 55.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("00063034-0000-0000-C000-000000000046")]
    public interface _MailItem {
        
        /// <summary>
        /// Returned as a COM interface pointer, and files are added through this collection's Add.
        /// </summary>
        Microsoft.Office.Interop.Outlook.Attachments Attachments {
            [System.Runtime.InteropServices.DispIdAttribute(63509)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        string Subject {
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Modal is marshalled as an optional VARIANT, so callers may leave it out and Outlook uses
        /// its default.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61606)]
        void Display([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Modal);
        
        /// <summary>
        /// Marshalled as a BSTR in both directions, like Subject and To.
        /// </summary>
        string HTMLBody {
            [System.Runtime.InteropServices.DispIdAttribute(62468)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(62468)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        string To {
            [System.Runtime.InteropServices.DispIdAttribute(3588)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3588)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
    
    /// <summary>
    /// DefaultMember names Item as the indexer, and IEnumerable lets callers walk the attachments
    /// with foreach.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Reflection.DefaultMemberAttribute("Item")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("0006303C-0000-0000-C000-000000000046")]
    public interface Attachments : System.Collections.IEnumerable {
        
        /// <summary>
        /// Only Source is required, while Type, Position and DisplayName are optional VARIANTs, so
        /// a caller can pass just a file path and get the new Attachment back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Microsoft.Office.Interop.Outlook.Attachment Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Source, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Position, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object DisplayName);
    }
    
    /// <summary>
    /// The attachment that Attachments.Add returns; no member of it is called.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("00063007-0000-0000-C000-000000000046")]
    public interface Attachment {
    }
    
    /// <summary>
    /// Values are passed to Outlook unchanged, so they must equal Outlook's own constants, and
    /// olMailItem (0) is the kind used for new messages.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlItemType")]
    public enum OlItemType {
        
        olMailItem = 0,
        
        olAppointmentItem = 1,
        
        olContactItem = 2,
        
        olTaskItem = 3,
        
        olJournalItem = 4,
        
        olNoteItem = 5,
        
        olPostItem = 6,
        
        olDistributionListItem = 7,
        
        /// <summary>
        /// Numbering jumps from 7 to 11 to match Outlook, so the gap must stay.
        /// </summary>
        olMobileItemSMS = 11,
        
        olMobileItemMMS = 12,
    }
}
