/*
 * Defines a heap object type holding a sign byte, a priority, a negation flag and two reference
 * fields, and builds every instance through static factories. Each factory wires the instance's
 * hard and weak Ref_obj handles, its self-typed Write alias and its Methods_C_E_op dispatcher, and
 * the instance is reached through the returned hard link. New then fills scalars with zero or
 * false and points both reference fields at the C_Fun and C_Expr NONE objects. init_class_C_E_op
 * creates the shared NONE and dummy singletons and has to run before anything reads them.
 */
using AL4;

namespace AL4_project
{
	public class C_E_op : AL4.AL4_object
	{
		public static int First_localize_item_C_E_op = 0;

		public byte F_Sign;
		public AL4.Ref_obj F_Fun_;
		public AL4.Ref_obj F_This_pass_;
		public long F_Priority;
		public bool F_Is_not;
		public static FixAStr DATA = new FixAStr(new[] {""});

		public C_E_op Write
		{
			get { return (C_E_op)write; }
			set { write = value; }
		}

		// constructors
		public C_E_op()
		{
			// Installs the normal dispatcher; init_class_C_E_op later replaces it on both
			// singletons with Noneclass_C_E_op.
			DO = new Methods_C_E_op(this);
		}

		public static Ref_obj New()
		{
			C_E_op m_Result = new C_E_op();
			m_Result.hard_link = new Ref_obj(m_Result, 0);
			m_Result.weak_link = new Ref_obj(m_Result, 1);
			m_Result.Write = m_Result;
			m_Result.Do.This_obj = m_Result.weak_link.Obj;

			Do_init_fields_simple(m_Result);
			Do_init_fields_not_simple(m_Result);

			return m_Result.hard_link;
		}

		public static void Do_init_fields_simple(C_E_op Result)
		{
			Result.F_Sign = (byte) 0;
			Result.F_Priority = (long) 0L;
			Result.F_Is_not = (bool) false;

			return;
		}

		public static void Do_init_fields_not_simple(C_E_op Result)
		{
			// Reference fields start at the shared NONE objects' hard links rather than null.
			Result.F_Fun_ = (Ref_obj) C_Fun.NoneObj_C_Fun.hard_link;
			Result.F_This_pass_ = (Ref_obj) C_Expr.NoneObj_C_Expr.hard_link;

			return;
		}

		public static Ref_obj New_nofields()
		{
			// Skips both field initialisers, so the fields keep the C# defaults of zero, false and
			// null.
			C_E_op m_Result = new C_E_op();
			m_Result.hard_link = new Ref_obj(m_Result, 2);
			m_Result.weak_link = new Ref_obj(m_Result, 1);
			m_Result.Write = m_Result;
			m_Result.Do.This_obj = m_Result.weak_link.Obj;

			return m_Result.hard_link;
		}

		public static Ref_obj New_owned(Ref_obj owner)
		{
			Ref_obj m_Result = C_E_op.New();

			// Ownership is attached only after New has initialised every field.
			m_Result.Obj.Owned_by(owner);

			return m_Result;
		}

		// NONE object

		public static C_E_op NoneObj_C_E_op;
		public static C_E_op DummyObj_C_E_op;

		public static void init_class_C_E_op()
		{
			// Built with New_nofields, so its Fun_ and This_pass_ fields stay null rather than
			// pointing at NONE objects.
			C_E_op.NoneObj_C_E_op = (C_E_op) C_E_op.New_nofields().Obj;
			C_E_op.NoneObj_C_E_op.hard_link.Count = -1;
			C_E_op.NoneObj_C_E_op.Is_NONE_object = true;

			C_E_op.DummyObj_C_E_op = (C_E_op) C_E_op.New_nofields().Obj;
			// Write on the NONE object returns DummyObj_C_E_op, so writes made through Write leave
			// the shared NONE object's fields unchanged.
			C_E_op.NoneObj_C_E_op.write = C_E_op.DummyObj_C_E_op;

			C_E_op.NoneObj_C_E_op.DO = new Noneclass_C_E_op(C_E_op.NoneObj_C_E_op);
			C_E_op.DummyObj_C_E_op.DO = new Noneclass_C_E_op(C_E_op.DummyObj_C_E_op);
		}

		public override AL4.AL4_object NONE_base_obj()
		{
			// This type reports no NONE base object.
			return null;
		}

		public override AL4.Ref_obj NONE_obj_instance()
		{
			return C_E_op.NoneObj_C_E_op.hard_link;
		}

		// methods

		public Methods_C_E_op Do => (Methods_C_E_op)DO;
	}
} // namespace
