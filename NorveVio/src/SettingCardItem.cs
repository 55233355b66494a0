/*
 * Carries the values for a settings card with a main and a sub entry, where units, sign display
 * and colour choice are optional and default to none, hidden and Auto.
 */
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Controls;
using LanvoRix;
using BelraRia;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;

namespace NorveVio;

public record SettingCardItem(string MainItemTitle
    , int MainItemCount
    , string SubItemTitle
    , int SubItemCount
    , string? MainItemUnit = null
    , string? SubItemUnit = null
    , bool MainItemSignVisible = false
    , bool SubItemSignVisible = false
    , CardValueColorType MainItemColorType = CardValueColorType.Auto
    , CardValueColorType SubItemColorType = CardValueColorType.Auto);
