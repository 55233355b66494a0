/*
 * Holds contact details for a person in charge: name, rank, company, department, two contact
 * numbers and role, all as nullable strings. Each setter raises change notice through SetProperty
 * and sets IsDirty only when the value actually differs, so writing the same value again leaves
 * the dirty flag alone. Cloning goes through DeepCopy, which copies every field with
 * MemberwiseClone and then calls ResetCloneState on the copy.
 */
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;

namespace FensaTia;
public class PersonInChargeViewModel : ViewModelBase, ICloneable

{
    // Interface declarations
    // ICloneable
    public object Clone() { return DeepCopy(); }

    private string? _name;
    private string? _rank;
    private string? _company;
    private string? _department;
    private string? _contact;
    private string? _contact2;

    private string? _role;

    /// <summary>
    /// A call with no arguments binds here rather than to the optional-parameter constructor, since
    /// C# prefers the candidate that needs no default arguments; both end with a null parent.
    /// </summary>
    public PersonInChargeViewModel() : base(null) { }

    public PersonInChargeViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel) { }

    public string? Name
    {
        get { return _name; }
        set
        {
            // IsDirty is only ever set to true in this class, never cleared.
            if (SetProperty(ref _name, value))
                IsDirty = true;
        }
    }

    public string? Rank
    {
        get { return _rank; }
        set
        {
            if (SetProperty(ref _rank, value))
                IsDirty = true;
        }
    }

    public string? Company
    {
        get { return _company; }
        set
        {
            if (SetProperty(ref _company, value))
                IsDirty = true;
        }
    }

    public string? Department
    {
        get { return _department; }
        set
        {
            if (SetProperty(ref _department, value))
                IsDirty = true;
        }
    }

    /// <summary>
    /// The Phone attribute is checked only when a DataAnnotations validator runs; the setter itself
    /// accepts any string, including null.
    /// </summary>
    [Phone]
    public string? Contact
    {
        get { return _contact; }
        set
        {
            if (SetProperty(ref _contact, value))
                IsDirty = true;
        }
    }

    [Phone]
    public string? Contact2
    {
        get { return _contact2; }
        set
        {
            if (SetProperty(ref _contact2, value))
                IsDirty = true;
        }
    }

    public string? Role
    {
        get { return _role; }
        set
        {
            if (SetProperty(ref _role, value))
                IsDirty = true;
        }
    }

    public override string ToString() { return $"Name: {Name} / Rank: {Rank} / Company: {Company} / Department: {Department} / Contact: {Contact} / Contact2: {Contact2} / Role: {Role}"; }

    // 얕은 복사를 수행하는 메서드
    protected virtual PersonInChargeViewModel ShallowCopy()
    {
        return (PersonInChargeViewModel)this.MemberwiseClone();
    }

    // 깊은 복사를 수행하는 메서드
    public virtual PersonInChargeViewModel DeepCopy()
    {
        PersonInChargeViewModel clone = (PersonInChargeViewModel)this.MemberwiseClone();
        // 클론의 초기화 상태를 리셋
        clone.ResetCloneState();
        return clone;
    }
}
