/*
 * Copies a file-items view model and returns the copy, or returns null when the source is null.
 * Each entry of the raw file list is deep-copied into a new observable collection. The source's
 * settings go to the constructor, and the remaining display, permission, sub-action and
 * button-text properties are copied through an object initializer. Only the list entries are
 * duplicated through DeepCopy. Every other property, including commands and command parameters, is
 * assigned as it stands, so reference-typed values are shared between the source and the copy.
 */
using System.Collections.ObjectModel;
using LanvoRix;
using FensaTia;

namespace DorleZo;

/// <summary>
/// FileItemsViewModel 확장 메서드 클래스
/// </summary>
public static class FileItemsViewModelExtensions
{
    /// <summary>
    /// 파일 항목 뷰모델에 대한 딥 카피 처리 함수
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static FileItemsViewModel To( this FileItemsViewModel self )
    {
        // A null source yields null rather than an exception, so the method can be called on an
        // optional view model.
        if ( self == null )
            return null;

        // The collection is created before the emptiness check, so the copy gets an empty list
        // rather than null when the source list is null or empty.
        var fileDataRawList = new ObservableCollection< FileInfoViewModel >();

        if ( !self.FileRawDataList.IsNullOrEmpty() )
        {
            // Each item goes through DeepCopy in the source's order, so editing a file entry in
            // the copy leaves the source's entries untouched.
            foreach ( var item in self.FileRawDataList )
                fileDataRawList.Add( item.DeepCopy() );
        }

        // Two constructor arguments are passed as null instead of being read from the source.
        // FileRawDataList is assigned in the initializer, which runs after the constructor has
        // finished.
        return new FileItemsViewModel( self.IsReadOnly, self.IsPositional, self.IsExtraInfoAdd, self.WithInitEmptyFiles, self.MaxFileItemsCapacity, self.PlaceHolderNames, self.IsPlaceHolderNamesMarkedList, self.CanAddImageFileOnly, null, self.ShowFileAttachStatus, self.IsFileSizeShrinkDisabled, null )
        {
            Title           = self.Title,
            MainItemTitle   = self.MainItemTitle,
            IsTitleVisible  = self.IsTitleVisible,

            IsFilePreviewEnabled                = self.IsFilePreviewEnabled,
            IsConstraintGuideEnabled            = self.IsConstraintGuideEnabled,
            ConstraintGuideMessageOverride      = self.ConstraintGuideMessageOverride,
            IsFileShowEnabled                   = self.IsFileShowEnabled,
            IsFileDownloadPreActionEnabled      = self.IsFileDownloadPreActionEnabled,
            IsFileDownloadPostActionEnabled     = self.IsFileDownloadPostActionEnabled,
            IsFileCheckEnabled                  = self.IsFileCheckEnabled,
            IsFileCheckAllEnabled               = self.IsFileCheckAllEnabled,
            IsFileAllCheckd                     = self.IsFileAllCheckd,
            IsFileAddEnabled                    = self.IsFileAddEnabled,
            IsFileAddPreActionEnabled           = self.IsFileAddPreActionEnabled,
            IsFileAddPostActionEnabled          = self.IsFileAddPostActionEnabled,
            IsFileDeletePreActionEnabled        = self.IsFileDeletePreActionEnabled,
            IsFileDeleteEnabled                 = self.IsFileDeleteEnabled,
            IsFileDownloadEnabled               = self.IsFileDownloadEnabled,
            IsFileDeletePostActionEnabled       = self.IsFileDeletePostActionEnabled,
            FileAddTime                         = self.FileAddTime,
            
            ExtraInfoDisplay                    = self.ExtraInfoDisplay,

            IsSubActionEnabled                  = self.IsSubActionEnabled,
            IsSubAction2Enabled                 = self.IsSubAction2Enabled,
            SubActionItem1                      = self.SubActionItem1,
            SubActionItem1Command               = self.SubActionItem1Command,
            SubActionItem1CommandParam          = self.SubActionItem1CommandParam,
            SubActionItem2                      = self.SubActionItem2,
            SubActionItem2Command               = self.SubActionItem2Command,
            SubActionItem2CommandParam          = self.SubActionItem2CommandParam,
            IsScreenCaptureEnabled              = self.IsScreenCaptureEnabled,
            IsScreenCaptureDelayEnabled         = self.IsScreenCaptureDelayEnabled,
            FileSaveSubFolderName               = self.FileSaveSubFolderName,
            
            AddButtonTitle      = self.AddButtonTitle,
            OkContents          = self.OkContents,
            CancelContents      = self.CancelContents,

            FileRawDataList     = fileDataRawList,
        };
    }
}
