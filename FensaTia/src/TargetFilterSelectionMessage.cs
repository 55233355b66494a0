/*
 * Pairs an enum filter kind with the items checked for it, both fixed at construction, so they can
 * be sent as one message.
 */
using System;
using System.Collections.Generic;

namespace FensaTia;

public class TargetFilterSelectionMessage<TFilterType, TItem> where TFilterType : Enum
{
    public TargetFilterSelectionMessage(TFilterType filterType, IEnumerable<TItem> checkedItems)
    {
        FilterType = filterType;
        CheckedItems = checkedItems;
    }

    public TFilterType FilterType { get;}
    public IEnumerable<TItem> CheckedItems { get;}
}
