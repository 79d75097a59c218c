/*
 * Nine property-grid editors for the hotel-manager model: eight edit the lists of lights,
 * shutters, thermostats and rooms (plus their prototypes), and the ninth opens the
 * SysHotelManagerElaborator form. The grid asks GetEditStyle, gets Modal, and then calls
 * EditValue, which casts context.Instance to the object that owns the list. EditValue then sets up
 * a new CollectionEditorPlus with the item type, that owner, a caption delegate and an element
 * limit. It fills my_list with clones, calls Populate, sets the title and shows the dialog. On OK
 * it returns my_list, and otherwise it returns the incoming list. The six device editors wrap the
 * cloning and the dialog in saveStackCondition/restoreStackCondition pairs on the shared
 * UndoRedoManager.Instance(). The two room editors skip those calls and hook afterAddAction
 * instead.
 */
using commComponents;
using sysComponents.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using UndoMethods;

namespace sysComponents
{
    /// <summary>
    /// Modal UITypeEditors for the hotel-manager lists. Each one works on clones of the list, so
    /// the bound list is replaced only when the dialog returns OK.
    /// </summary>
    public static class SysHotelManagerEditors
    {
        /// <summary>
        /// Edits the light prototypes of a SysHotelManagerRoomPrototype.
        /// </summary>
        public class SysHotelManagerLightsPrototypeEditor : UITypeEditor
        {
            /// <summary>
            /// Modal makes the property grid show an ellipsis button for the property and call
            /// EditValue when it is clicked.
            /// </summary>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            /// <summary>
            /// Returns a new list on OK and the incoming value otherwise, so the property grid sees
            /// a change only after OK.
            /// </summary>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // Throws InvalidCastException if this editor is attached to a property of any
                // other type.
                SysHotelManagerRoomPrototype hotel = (SysHotelManagerRoomPrototype)context.Instance;

                // A new dialog object is built on every EditValue call, so no list, limit or
                // delegate carries over from an earlier edit.
                CollectionEditorPlus collectionEditorPlus = new CollectionEditorPlus();

                // This type, the List element type in the cast below, the Clone result and the
                // cast in getTextForObject must all agree; change them together when adapting this
                // editor.
                collectionEditorPlus.SetObjType(typeof(SysHotelManagerLightPrototype));
                // The parent passed is the owning room prototype from context.Instance, not the
                // list being edited.
                collectionEditorPlus.SetObjParent(hotel);

                // The value must be a non-null list; a null value throws in the foreach below.
                List<SysHotelManagerLightPrototype> data = (List<SysHotelManagerLightPrototype>)value;

                // The delegate is bound to this editor instance's getTextForObject, so every
                // caption in the dialog comes from the rule below.
                collectionEditorPlus.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
                // Prototype lists are capped at 10 entries here; the per-room editors pass -1
                // instead.
                collectionEditorPlus.max_elements = 10;

                // Cloning runs between a save and a restore of the undo stack condition, and the
                // dialog runs between a second pair. Keep every save matched by a restore on the
                // same path.
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();

                // A new list instance, never the incoming one, is handed to the dialog. On OK the
                // grid therefore gets a different reference from the one it passed in.
                collectionEditorPlus.my_list = new List<SysHotelManagerLightPrototype>();
                // Clones are added in the original order, so entry i of my_list is the copy of
                // entry i of data. An empty incoming list gives an empty my_list and an empty
                // dialog.
                foreach (SysHotelManagerLightPrototype temp in data)
                {
                    // The dialog gets clones, so edits and deletions touch only copies, and on
                    // Cancel the original items stay as they were.
                    SysHotelManagerLightPrototype cloned = temp.Clone();
                    collectionEditorPlus.my_list.Add(cloned);
                }

                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();

                // Populate is called only after my_list has been filled and the caption delegate
                // and limit have been set.
                collectionEditorPlus.Populate();

                // The title comes from the light-prototype resources, matching the item type set
                // above.
                collectionEditorPlus.Text = Resources.SysHotelManagerLightPrototype.editor_title;

                // Any result other than OK, such as Cancel or closing the window, skips the
                // assignment, and the clones are dropped with the dialog.
                if (collectionEditorPlus.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // my_list holds the edited clones as a new list instance, which replaces the
                    // bound list.
                    value = collectionEditorPlus.my_list;
                }

                // This restore runs whatever the dialog returned, closing the pair opened just
                // before Populate.
                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

                // Example: data holds 3 lights and the user deletes one and presses OK, so a new
                // 2-element list of clones is returned. On Cancel the same 3-element data
                // reference comes back.
                return value;
            }

            /// <summary>
            /// Caption for a list entry: the item's name, or the localized generic label when the
            /// name is null or empty. A whitespace-only name is shown as it is.
            /// </summary>
            public string getTextForObject(object obj)
            {
                // obj must be a SysHotelManagerLightPrototype, or the cast throws
                // InvalidCastException.
                SysHotelManagerLightPrototype lightPrototype = (SysHotelManagerLightPrototype)obj;
                // Example: a name "Hall" gives "Hall"; a null name or "" gives the localized
                // object_name label.
                if (lightPrototype.name != null && lightPrototype.name != string.Empty)
                    return lightPrototype.name;
                return Resources.SysHotelManagerLightPrototype.object_name;
            }
        }

        /// <summary>
        /// Same flow as the light prototype editor, applied to the lights of a SysHotelManagerRoom.
        /// </summary>
        public class SysHotelManagerLightsEditor : UITypeEditor
        {
            /// <summary>
            /// Modal, like every editor here.
            /// </summary>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            /// <summary>
            /// Returns a new list of cloned lights on OK and the incoming list otherwise, the same
            /// contract as the prototype editor.
            /// </summary>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // The owner must be a SysHotelManagerRoom; attaching this editor to a room
                // prototype property throws InvalidCastException here.
                SysHotelManagerRoom hotelRoom = (SysHotelManagerRoom)context.Instance;

                CollectionEditorPlus collectionEditorPlus = new CollectionEditorPlus();

                // Item type for room lights; it must match the List<SysHotelManagerLight> cast and
                // the cast in getTextForObject.
                collectionEditorPlus.SetObjType(typeof(SysHotelManagerLight));
                // The room itself, taken from context.Instance, is passed as the dialog's parent.
                collectionEditorPlus.SetObjParent(hotelRoom);

                // A null value passes this cast but throws NullReferenceException in the foreach
                // below.
                List<SysHotelManagerLight> data = (List<SysHotelManagerLight>)value;

                collectionEditorPlus.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
                // The room-level lists pass -1 where the prototype editors pass 10.
                collectionEditorPlus.max_elements = -1;

                // This opens the first save/restore pair, which brackets only the cloning loop.
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();

                collectionEditorPlus.my_list = new List<SysHotelManagerLight>();
                foreach (SysHotelManagerLight temp in data)
                {
                    // Each light is cloned, so the room's current lights are untouched until OK
                    // replaces the whole list.
                    SysHotelManagerLight cloned = temp.Clone();
                    collectionEditorPlus.my_list.Add(cloned);
                }

                // The restore closes the cloning pair, and the save on the next line opens the
                // pair that spans Populate and the dialog.
                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();

                collectionEditorPlus.Populate();

                // The title comes from the room-light resources, distinct from the prototype
                // editor's title.
                collectionEditorPlus.Text = Resources.SysHotelManagerLight.editor_title;

                if (collectionEditorPlus.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // On OK the room's light list becomes the dialog's list of clones.
                    value = collectionEditorPlus.my_list;
                }

                // This restore runs after the dialog closes, whether or not OK was pressed.
                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

                return value;
            }

            /// <summary>
            /// Caption rule: the light's name when it is non-null and non-empty, otherwise the
            /// localized generic light label.
            /// </summary>
            public string getTextForObject(object obj)
            {
                // obj must be a SysHotelManagerLight, or the cast throws.
                SysHotelManagerLight Light = (SysHotelManagerLight)obj;
                if (Light.name != null && Light.name != string.Empty)
                    return Light.name;
                return Resources.SysHotelManagerLight.object_name;
            }
        }

        /// <summary>
        /// Same flow for the shutter prototypes of a SysHotelManagerRoomPrototype, capped at 10.
        /// </summary>
        public class SysHotelManagerShuttersPrototypeEditor : UITypeEditor
        {
            /// <summary>
            /// Modal, like the other editors.
            /// </summary>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            /// <summary>
            /// Shutter prototypes of a room prototype: clones in, new list out on OK.
            /// </summary>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // The owner must be a SysHotelManagerRoomPrototype, or the cast throws.
                SysHotelManagerRoomPrototype hotelRoom = (SysHotelManagerRoomPrototype)context.Instance;

                CollectionEditorPlus collectionEditorPlus = new CollectionEditorPlus();

                // The item type must match the List<SysHotelManagerShutterPrototype> cast and
                // getTextForObject's cast.
                collectionEditorPlus.SetObjType(typeof(SysHotelManagerShutterPrototype));
                collectionEditorPlus.SetObjParent(hotelRoom);

                // A null value throws in the foreach below.
                List<SysHotelManagerShutterPrototype> data = (List<SysHotelManagerShutterPrototype>)value;

                collectionEditorPlus.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
                // This limit is the same value as the light and thermostat prototype editors use.
                collectionEditorPlus.max_elements = 10;

                // The cloning loop runs between this save and the restore after it.
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();

                collectionEditorPlus.my_list = new List<SysHotelManagerShutterPrototype>();
                foreach (SysHotelManagerShutterPrototype temp in data)
                {
                    // Cloning keeps the originals untouched if the dialog is cancelled.
                    SysHotelManagerShutterPrototype cloned = temp.Clone();
                    collectionEditorPlus.my_list.Add(cloned);
                }

                // Restore for the cloning pair, then a new save for the dialog pair.
                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();

                collectionEditorPlus.Populate();

                // The title is taken from the shutter-prototype resources.
                collectionEditorPlus.Text = Resources.SysHotelManagerShutterPrototype.editor_title;

                if (collectionEditorPlus.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // OK replaces the bound list with the new list of clones.
                    value = collectionEditorPlus.my_list;
                }

                // Closes the dialog pair on every dialog result.
                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

                return value;
            }

            public string getTextForObject(object obj)
            {
                // obj must be a SysHotelManagerShutterPrototype, or the cast throws.
                SysHotelManagerShutterPrototype shutterPrototype = (SysHotelManagerShutterPrototype)obj;
                // Example: a name "Blind A" gives "Blind A"; null or "" falls back to the
                // shutter-prototype object_name label.
                if (shutterPrototype.name != null && shutterPrototype.name != string.Empty)
                    return shutterPrototype.name;
                return Resources.SysHotelManagerShutterPrototype.object_name;
            }
        }

        /// <summary>
        /// Same flow for the shutters of a SysHotelManagerRoom.
        /// </summary>
        public class SysHotelManagerShuttersEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // The owner must be a SysHotelManagerRoom, or the cast throws.
                SysHotelManagerRoom hotelRoom = (SysHotelManagerRoom)context.Instance;

                CollectionEditorPlus collectionEditorPlus = new CollectionEditorPlus();

                collectionEditorPlus.SetObjType(typeof(SysHotelManagerShutter));
                collectionEditorPlus.SetObjParent(hotelRoom);

                // A null value passes this cast but fails in the foreach.
                List<SysHotelManagerShutter> data = (List<SysHotelManagerShutter>)value;

                collectionEditorPlus.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
                // Same -1 value as the other room-level device editors.
                collectionEditorPlus.max_elements = -1;

                // Same two save/restore pairs as the other device editors, one around cloning and
                // one around the dialog.
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();

                collectionEditorPlus.my_list = new List<SysHotelManagerShutter>();
                foreach (SysHotelManagerShutter temp in data)
                {
                    // Shutters are cloned so that a cancelled dialog leaves the room's shutters as
                    // they were.
                    SysHotelManagerShutter cloned = temp.Clone();
                    collectionEditorPlus.my_list.Add(cloned);
                }

                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();

                collectionEditorPlus.Populate();

                // The title comes from the room-shutter resources.
                collectionEditorPlus.Text = Resources.SysHotelManagerShutter.editor_title;

                if (collectionEditorPlus.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Only OK replaces the room's shutter list.
                    value = collectionEditorPlus.my_list;
                }

                // Runs for every dialog result.
                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

                return value;
            }

            public string getTextForObject(object obj)
            {
                // obj must be a SysHotelManagerShutter, or the cast throws.
                SysHotelManagerShutter shutter = (SysHotelManagerShutter)obj;
                if (shutter.name != null && shutter.name != string.Empty)
                    return shutter.name;
                return Resources.SysHotelManagerShutter.object_name;
            }
        }

        /// <summary>
        /// Same flow for the thermostat prototypes of a SysHotelManagerRoomPrototype, capped at 10.
        /// </summary>
        public class SysHotelManagerThermostatPrototypeEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // The owner must be a SysHotelManagerRoomPrototype, or the cast throws.
                SysHotelManagerRoomPrototype hotel = (SysHotelManagerRoomPrototype)context.Instance;

                CollectionEditorPlus collectionEditorPlus = new CollectionEditorPlus();

                collectionEditorPlus.SetObjType(typeof(SysHotelManagerThermostatPrototype));
                collectionEditorPlus.SetObjParent(hotel);

                // A null value fails in the foreach below.
                List<SysHotelManagerThermostatPrototype> data = (List<SysHotelManagerThermostatPrototype>)value;

                collectionEditorPlus.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
                // Same limit as the other prototype editors.
                collectionEditorPlus.max_elements = 10;

                // Save before cloning, matched by the restore after the loop.
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();

                collectionEditorPlus.my_list = new List<SysHotelManagerThermostatPrototype>();
                foreach (SysHotelManagerThermostatPrototype temp in data)
                {
                    // Thermostat prototypes are cloned so that Cancel leaves the originals
                    // unchanged.
                    SysHotelManagerThermostatPrototype cloned = temp.Clone();
                    collectionEditorPlus.my_list.Add(cloned);
                }

                // The cloning pair closes here and the dialog pair opens on the next line.
                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();

                collectionEditorPlus.Populate();

                // The title comes from the thermostat-prototype resources.
                collectionEditorPlus.Text = Resources.SysHotelManagerThermostatPrototype.editor_title;

                if (collectionEditorPlus.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // OK swaps in the new list of clones.
                    value = collectionEditorPlus.my_list;
                }

                // Closes the dialog pair whatever the result.
                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

                return value;
            }

            public string getTextForObject(object obj)
            {
                // obj must be a SysHotelManagerThermostatPrototype, or the cast throws.
                SysHotelManagerThermostatPrototype thermPrototype = (SysHotelManagerThermostatPrototype)obj;
                if (thermPrototype.name != null && thermPrototype.name != string.Empty)
                    return thermPrototype.name;
                return Resources.SysHotelManagerThermostatPrototype.object_name;
            }
        }

        /// <summary>
        /// Same flow for the thermostats of a SysHotelManagerRoom.
        /// </summary>
        public class SysHotelManagerThermostatEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // The owner must be a SysHotelManagerRoom, or the cast throws.
                SysHotelManagerRoom hotelRoom = (SysHotelManagerRoom)context.Instance;

                CollectionEditorPlus collectionEditorPlus = new CollectionEditorPlus();

                collectionEditorPlus.SetObjType(typeof(SysHotelManagerThermostat));
                collectionEditorPlus.SetObjParent(hotelRoom);

                // A null value fails in the foreach below.
                List<SysHotelManagerThermostat> data = (List<SysHotelManagerThermostat>)value;

                collectionEditorPlus.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
                // Same -1 as the other room-level device editors.
                collectionEditorPlus.max_elements = -1;

                // Opens the pair around cloning.
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();

                collectionEditorPlus.my_list = new List<SysHotelManagerThermostat>();
                foreach (SysHotelManagerThermostat temp in data)
                {
                    // Room thermostats are cloned, so edits stay on copies until OK.
                    SysHotelManagerThermostat cloned = temp.Clone();
                    collectionEditorPlus.my_list.Add(cloned);
                }

                // Restore for cloning, then save for the dialog.
                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();
                UndoMethods.UndoRedoManager.Instance().saveStackCondition();

                collectionEditorPlus.Populate();

                // The title comes from the room-thermostat resources.
                collectionEditorPlus.Text = Resources.SysHotelManagerThermostat.editor_title;

                if (collectionEditorPlus.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // OK replaces the room's thermostat list.
                    value = collectionEditorPlus.my_list;
                }

                // Closes the dialog pair on every result.
                UndoMethods.UndoRedoManager.Instance().restoreStackCondition();

                return value;
            }

            public string getTextForObject(object obj)
            {
                // obj must be a SysHotelManagerThermostat, or the cast throws.
                SysHotelManagerThermostat therm = (SysHotelManagerThermostat)obj;
                if (therm.name != null && therm.name != string.Empty)
                    return therm.name;
                return Resources.SysHotelManagerThermostat.object_name;
            }
        }

        /// <summary>
        /// Edits the room prototypes of a SysHotelManager. Unlike the device editors, it makes no
        /// undo stack save or restore calls, and it has the dialog run addPrototypes on each item
        /// the user adds.
        /// </summary>
        public class SysHotelManagerRoomsPrototypeEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // The owner must be a SysHotelManager, or the cast throws.
                SysHotelManager hotel = (SysHotelManager)context.Instance;

                CollectionEditorPlus collectionEditorPlus = new CollectionEditorPlus();

                collectionEditorPlus.SetObjType(typeof(SysHotelManagerRoomPrototype));
                collectionEditorPlus.SetObjParent(hotel);

                // A null value fails in the foreach below.
                List<SysHotelManagerRoomPrototype> data = (List<SysHotelManagerRoomPrototype>)value;

                collectionEditorPlus.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
                // Each item added in the dialog is passed to addPrototypes below.
                collectionEditorPlus.afterAddAction = new CollectionEditorPlus.afterAddActionDelegate(addPrototypes);
                // Same -1 as the room-level device editors.
                collectionEditorPlus.max_elements = -1;

                // No undo stack calls are made here, unlike in the device editors.
                collectionEditorPlus.my_list = new List<SysHotelManagerRoomPrototype>();
                foreach (SysHotelManagerRoomPrototype temp in data)
                {
                    // Room prototypes are cloned like the device items, so Cancel keeps the
                    // manager's current list.
                    SysHotelManagerRoomPrototype cloned = temp.Clone();
                    collectionEditorPlus.my_list.Add(cloned);
                }

                collectionEditorPlus.Populate();

                // The title comes from the room-prototype resources.
                collectionEditorPlus.Text = Resources.SysHotelManagerRoomPrototype.editor_title;

                if (collectionEditorPlus.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // OK replaces the manager's room-prototype list with the edited clones.
                    value = collectionEditorPlus.my_list;
                }

                return value;
            }

            public string getTextForObject(object obj)
            {
                // obj must be a SysHotelManagerRoomPrototype, or the cast throws.
                SysHotelManagerRoomPrototype prototype = (SysHotelManagerRoomPrototype)obj;
                // Example: a name "Suite" gives "Suite"; null or "" gives the room-prototype
                // object_name label.
                if (prototype.name != null && prototype.name != string.Empty)
                    return prototype.name;
                return Resources.SysHotelManagerRoomPrototype.object_name;
            }

            /// <summary>
            /// Hooked as afterAddAction, so obj must be a SysHotelManagerRoomPrototype, or the cast
            /// throws.
            /// </summary>
            public void addPrototypes(object obj)
            {
                SysHotelManagerRoomPrototype temp = (SysHotelManagerRoomPrototype)obj;
                // AddPrototypes runs only on items added through the dialog; the cloned existing
                // items are not passed to it here.
                temp.AddPrototypes();
            }
        }

        /// <summary>
        /// Edits the rooms of a SysHotelManager with the same flow as the room prototype editor,
        /// again without undo stack calls.
        /// </summary>
        public class SysHotelManagerRoomsEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // The owner must be a SysHotelManager, or the cast throws.
                SysHotelManager hotelManager = (SysHotelManager)context.Instance;

                CollectionEditorPlus collectionEditorPlus = new CollectionEditorPlus();

                collectionEditorPlus.SetObjType(typeof(SysHotelManagerRoom));
                collectionEditorPlus.SetObjParent(hotelManager);

                // A null value fails in the foreach below.
                List<SysHotelManagerRoom> data = (List<SysHotelManagerRoom>)value;

                collectionEditorPlus.getTextDel = new CollectionEditorPlus.getTextDelegate(getTextForObject);
                // The same afterAddAction hook as the room-prototype editor, bound to this class's
                // own addPrototypes.
                collectionEditorPlus.afterAddAction = new CollectionEditorPlus.afterAddActionDelegate(addPrototypes);
                collectionEditorPlus.max_elements = -1;

                // As in the room-prototype editor, no undo stack calls surround this cloning or
                // the dialog.
                collectionEditorPlus.my_list = new List<SysHotelManagerRoom>();
                foreach (SysHotelManagerRoom temp in data)
                {
                    // Rooms are cloned, so a cancelled dialog leaves the manager's room list
                    // unchanged.
                    SysHotelManagerRoom cloned = temp.Clone();
                    collectionEditorPlus.my_list.Add(cloned);
                }

                collectionEditorPlus.Populate();

                // The title comes from the room resources.
                collectionEditorPlus.Text = Resources.SysHotelManagerRoom.editor_title;

                if (collectionEditorPlus.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // OK replaces the manager's room list with the edited clones.
                    value = collectionEditorPlus.my_list;
                }

                return value;
            }

            public string getTextForObject(object obj)
            {
                // obj must be a SysHotelManagerRoom, or the cast throws.
                SysHotelManagerRoom room = (SysHotelManagerRoom)obj;
                // Example: a name "101" gives "101"; null or "" gives the room object_name label.
                if (room.name != null && room.name != string.Empty)
                    return room.name;
                return Resources.SysHotelManagerRoom.object_name;
            }

            /// <summary>
            /// Hooked as afterAddAction, so obj must be a SysHotelManagerRoom, or the cast throws.
            /// </summary>
            public void addPrototypes(object obj)
            {
                SysHotelManagerRoom temp = (SysHotelManagerRoom)obj;
                // Calls AddPrototypes on the room that was just added in the dialog.
                temp.AddPrototypes();
            }
        }
        /// <summary>
        /// The form is handed the live SysHotelManager, not a clone. The property value is always
        /// returned unchanged, whatever the dialog result.
        /// </summary>
        public class SysHotelManagerEtsElaborationEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // The owner must be a SysHotelManager, or the cast throws.
                SysHotelManager hotelManager = (SysHotelManager)context.Instance;

                // The using block disposes the form once the modal dialog has closed.
                using (SysHotelManagerElaborator internalForm = new SysHotelManagerElaborator())
                {
                    // The form must get the manager before ShowDialog; it works on this live
                    // object, so its changes need no OK to take effect.
                    internalForm.hotelManager = hotelManager;
                    // The dialog result is ignored.
                    internalForm.ShowDialog();
                }

                // The property value comes back as it came in.
                return value;
            }
        }
    }
}
