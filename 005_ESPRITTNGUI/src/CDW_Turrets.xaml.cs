// ReSharper disable once CheckNamespace
namespace ESPRIT_TNG.UI
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Collections.Specialized;
  using System.Drawing;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;
  using System.Windows.Media;

  using EspritTNGCustomDataIO.Classes;

  using ALDATO.PluginDefs;

  using Image = System.Drawing.Image;
  using IWin32Window = System.Windows.Forms.IWin32Window;
  using Mouse = System.Windows.Input.Mouse;

  /// <summary>
  /// Interaction logic for CDW_Turrets.xaml
  /// </summary>
  public partial class CDW_Turrets : ICDW, ISelectItem
  {
    /// <summary>
    /// Edits the turret part of a Data object through three cascaded grids: turrets, then the
    /// stations of the selected turret, then the tool change axes of the selected station.
    /// Selecting a row in one grid re-points the next grid's ItemsSource and moves its
    /// CollectionChanged subscription to the new child collection. SelectObject then shows the
    /// detail boxes that match the focused object. Command handlers add and remove rows and pick
    /// the row that gets selected afterwards. SelectItem and GetObjectUI let message lines jump to
    /// an item, flash its row or field, and give it a display name.
    /// </summary>
    public          Data Data              { get {return _data;}
                                             // Both child grids are emptied first so they no
                                             // longer show stations or axes of the previous Data;
                                             // the new Turrets collection is subscribed so
                                             // removals move the turret selection.
                                             set { _data = value; 
                                                   DataContext = _data; 
                                                   dgrToolChangeAxes.ItemsSource = null;
                                                   dgrStations.ItemsSource = null;
                                                   _data.Turrets.CollectionChanged += dgrTurrets_OnCollectionChanged;}}
    /// <summary>
    /// Starts with an empty Data of the current version, so the bindings set up in the constructor
    /// have a target before the Data setter is ever used.
    /// </summary>
    private Data _data = new Data(EspritTNGCustomDataIO.CustomData.CurrentVersion);
    /// <summary>
    /// When the page is shown and no turret is selected, the first row is selected; this raises the
    /// selection-changed cascade that fills the stations grid.
    /// </summary>
    public void PageSelected(IMprjDocument document, IWin32Window view)
    {
      if (dgrTurrets.SelectedItem == null)
      {
        if (dgrTurrets.Items.Count > 0)
        {
          dgrTurrets.SelectedItem = dgrTurrets.Items[0];
        }
      }
    }

    public void PageDeselected()
    {
    }

    public void OnIdle()
    {
    }

    public CDW_Turrets()
    {
      InitializeComponent();

      // Binds the view to the initial Data instance; the Data setter replaces it later.
      DataContext = _data;
    }

    /// <summary>
    /// Collection changed of Turrets.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dgrTurrets_OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Only removals matter: the row at the removed index, clamped to the new last row, becomes
      // selected, so the selection stays near the deleted row.
      if (e.Action == NotifyCollectionChangedAction.Remove)
      {
        int count = (sender as ObservableCollection<Turret>).Count;
        // Example: removing index 2 from three turrets leaves Count 2, so Min(2, 1) selects index
        // 1. When the list becomes empty, Count - 1 is -1 and the selection is left untouched.
        int lof = Math.Min(e.OldStartingIndex, count - 1);
        if (lof != -1)
        {
          dgrTurrets.SelectedIndex = lof;
        }

      }
    }

    /// <summary>
    /// Selection changed of Turrets.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dgrTurrets_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Only the first added and the first removed turret are used.
      Turret added = e.AddedItems.OfType<Turret>().FirstOrDefault();

      Turret removed = e.RemovedItems.OfType<Turret>().FirstOrDefault();
      if (removed != null)
      {
        // The old turret's station collection is unsubscribed before the grid is detached, so
        // removals in a turret that is no longer shown cannot move the station selection.
        ObservableCollection<Station> oc = dgrStations.ItemsSource as ObservableCollection<Station>;
        if (oc != null)
        {
          oc.CollectionChanged -= dgrStations_OnCollectionChanged;
        }

        // Clearing the source also drops the station selection, and the detail boxes are hidden
        // until a new turret is shown.
        dgrStations.ItemsSource = null;
        SelectObject(null);
      }

      if (added != null)
      {
        // The handler is attached before the collection becomes the grid's source, so later
        // removals in this turret reposition the station selection.
        added.Stations.CollectionChanged += dgrStations_OnCollectionChanged;
        dgrStations.ItemsSource = added.Stations;
        SelectObject(added);
      }
    }

    /// <summary>
    /// Got focus of turrets.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dgrTurrets_OnGotFocus(object         sender, 
                                       RoutedEventArgs e)
    {
      // On focus, the detail boxes go back to this grid's selected turret, because another grid
      // may have replaced them; with no selection, SelectObject(null) hides all boxes.
      SelectObject(dgrTurrets.SelectedItem);
    }

    /// <summary>
    /// Collection changed of Stations.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dgrStations_OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      if (e.Action == NotifyCollectionChangedAction.Remove)
      {
        // Same clamp as for turrets: the nearest remaining station keeps the selection, and
        // nothing changes when the list becomes empty.
        int count = (sender as ObservableCollection<Station>).Count;
        int lof = Math.Min(e.OldStartingIndex, count - 1);
        if (lof != -1)
        {
          dgrStations.SelectedIndex = lof;
        }

      }
    }

    /// <summary>
    /// Selection changed of Stations.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dgrStations_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      Station added = e.AddedItems.OfType<Station>().FirstOrDefault();

      Station removed = e.RemovedItems.OfType<Station>().FirstOrDefault();
      if (removed != null)
      {
        // Mirrors the turret handler one level down: the old station's axis collection loses its
        // handler, and the axes grid is detached.
        ObservableCollection<ToolChangeAxis> oc = dgrToolChangeAxes.ItemsSource as ObservableCollection<ToolChangeAxis>;
        if (oc != null)
        {
          oc.CollectionChanged -= dgrToolChangeAxis_OnCollectionChanged;
        }

        dgrToolChangeAxes.ItemsSource = null;
        SelectObject(null);
      }

      if (added != null)
      {
        // Binds the axes grid to the ToolChangeAxes of the new station's ToolChange and watches
        // that collection for removals.
        added.ToolChange.ToolChangeAxes.CollectionChanged += dgrToolChangeAxis_OnCollectionChanged;
        dgrToolChangeAxes.ItemsSource = added.ToolChange.ToolChangeAxes;
        SelectObject(added);
      }
    }

    /// <summary>
    /// Got focus of stations.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dgrStations_OnGotFocus(object sender, RoutedEventArgs e)
    {
      // Restores the station detail boxes when the stations grid takes focus.
      SelectObject(dgrStations.SelectedItem);
    }

    /// <summary>
    /// Collection changed of ToolChangeAxis.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dgrToolChangeAxis_OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      if (e.Action == NotifyCollectionChangedAction.Remove)
      {
        // Keeps the axis selection on the nearest remaining row after a removal.
        int count = (sender as ObservableCollection<ToolChangeAxis>).Count;
        int lof = Math.Min(e.OldStartingIndex, count - 1);
        if (lof != -1)
        {
          dgrToolChangeAxes.SelectedIndex = lof;
        }

      }
    }

    /// <summary>
    /// Selection changed of ToolChangeAxis.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dgrToolChangeAxes_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Axes have no child grid, so a change of selection only swaps the detail boxes.
      ToolChangeAxis added = e.AddedItems.OfType<ToolChangeAxis>().FirstOrDefault();

      ToolChangeAxis removed = e.RemovedItems.OfType<ToolChangeAxis>().FirstOrDefault();
      if (removed != null)
      {
        SelectObject(null);
      }

      if (added != null)
      {
        SelectObject(added);
      }
    }

    /// <summary>
    /// Got focus of tool change axes.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dgrToolChangeAxes_OnGotFocus(object         sender, 
                                              RoutedEventArgs e)
    {
      // Restores the axis detail box when the axes grid takes focus.
      SelectObject(dgrToolChangeAxes.SelectedItem);
    }

    /// <summary>
    /// Selects and shows the controls for a given item.
    /// </summary>
    /// <param name="obj"></param>
    private void SelectObject(object obj)
    {
      // Exactly one layout is applied for each kind of object. Hidden boxes also lose their
      // DataContext so they stop binding to the old object. Objects of any other type leave the
      // boxes unchanged.
      if (obj == null)
      {
        bxTurret.Visibility = Visibility.Hidden;
        bxTurret.DataContext = null;
        bxStation.Visibility = Visibility.Hidden;
        bxStation.DataContext = null;
        bxToolChange.Visibility = Visibility.Hidden;
        bxToolChange.DataContext = null;
        bxToolChangePositions.Visibility = Visibility.Hidden;
        bxToolChangePositions.DataContext = null;
        bxToolChangeAxis.Visibility = Visibility.Hidden;
        bxToolChangeAxis.DataContext = null;
      }

      else if (obj is Turret)
      {
        bxTurret.Visibility = Visibility.Visible;
        bxTurret.DataContext = obj;
        bxStation.Visibility = Visibility.Hidden;
        bxStation.DataContext = null;
        bxToolChange.Visibility = Visibility.Hidden;
        bxToolChange.DataContext = null;
        bxToolChangePositions.Visibility = Visibility.Hidden;
        bxToolChangePositions.DataContext = null;
        bxToolChangeAxis.Visibility = Visibility.Hidden;
        bxToolChangeAxis.DataContext = null;
      }

      else if (obj is Station)
      {
        // A station shows three boxes: the station itself, its ToolChange, and that ToolChange's
        // ToolChangePosition.
        bxTurret.Visibility = Visibility.Hidden;
        bxTurret.DataContext = null;
        bxStation.Visibility = Visibility.Visible;
        bxStation.DataContext = obj;
        bxToolChange.Visibility = Visibility.Visible;
        bxToolChange.DataContext = (obj as Station).ToolChange;
        bxToolChangePositions.Visibility = Visibility.Visible;
        bxToolChangePositions.DataContext = (obj as Station).ToolChange.ToolChangePosition;
        bxToolChangeAxis.Visibility = Visibility.Hidden;
        bxToolChangeAxis.DataContext = null;
      }

      else if (obj is ToolChangeAxis)
      {
        bxTurret.Visibility = Visibility.Hidden;
        bxTurret.DataContext = null;
        bxStation.Visibility = Visibility.Hidden;
        bxStation.DataContext = null;
        bxToolChange.Visibility = Visibility.Hidden;
        bxToolChange.DataContext = null;
        bxToolChangePositions.Visibility = Visibility.Hidden;
        bxToolChangePositions.DataContext = null;
        bxToolChangeAxis.Visibility = Visibility.Visible;
        bxToolChangeAxis.DataContext = obj;
      }

    }

    /// <summary>
    /// Add turret commandbinding can exceute.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void AddTurret_OnCanExecute(object                    sender, 
                                        CanExecuteRoutedEventArgs e)
    {
      // A turret can be added at any time.
      e.CanExecute = true;
    }

    /// <summary>
    /// Add turret commandbinding executed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void AddTurret_OnExecuted(object                 sender, 
                                      ExecutedRoutedEventArgs e)
    {
      Turret turret = new Turret();
      // The counter starts at 1 and is incremented before use, so the first candidate is "Turret
      // 2". Example: with "Turret 2" and "Turret 3" present, the loop tries 2 and 3 and settles on
      // "Turret 4".
      int n = 1;

      do
      {
        turret.Name = $"Turret {++n}";
      }while (_data.Turrets.FirstOrDefault(t => t.Name == turret.Name) != null);

      _data.Turrets.Add(turret);

      // Resetting to -1 first makes the following assignment a real selection change, so the
      // stations grid is bound to the new turret before a station is added to it.
      dgrTurrets.SelectedIndex = -1;
      dgrTurrets.SelectedItem = turret;

      // Every new turret gets a first station; AddStation_OnExecuted reads the turret from
      // dgrTurrets.SelectedItem, so the turret must already be selected here.
      AddStation_OnExecuted(sender, e);

      // Adding the station selected that station and showed its boxes; selecting the turret again
      // makes the turret the selected and displayed object.
      dgrTurrets.SelectedIndex = -1;
      dgrTurrets.SelectedItem = turret;
    }

    /// <summary>
    /// Remove turret commandbinding can exceute.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void RemTurret_OnCanExecute(object                    sender, 
                                        CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = dgrTurrets.SelectedItem is Turret;
    }

    /// <summary>
    /// Remove turret commandbinding executed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void RemTurret_OnExecuted(object                 sender, 
                                      ExecutedRoutedEventArgs e)
    {
      Turret turret = dgrTurrets.SelectedItem as Turret;
      if (turret == null) return;

      // RemoveAt raises the collection handler, which has already selected the clamped index; for
      // any index above 0 that choice is then replaced by the previous turret. Example: removing
      // index 2 of four selects index 1, while removing index 0 keeps the new first row.
      int index = _data.Turrets.IndexOf(turret);

      if (index != -1)
        _data.Turrets.RemoveAt(index);

      if (index > 0)
        dgrTurrets.SelectedItem = _data.Turrets[index - 1];
    }

    /// <summary>
    /// Add station commandbinding can exceute.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void AddStation_OnCanExecute(object                    sender, 
                                         CanExecuteRoutedEventArgs e)
    {
      // Stations can only be added while a turret is selected, because the new station goes into
      // that turret.
      e.CanExecute = dgrTurrets.SelectedItem is Turret;
    }

    /// <summary>
    /// Add station commandbinding executed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void AddStation_OnExecuted(object                 sender, 
                                       ExecutedRoutedEventArgs e)
    {
      Turret turret = dgrTurrets.SelectedItem as Turret;
      if (turret == null) return;

      Station station = new Station();
      // Picks the smallest unused station number starting at 1. Example: with numbers 1, 2 and 4
      // the loop tries 1, 2 and 3 and takes 3.
      int n = 0;

      do
      {
        station.Number = ++n ;
      }while (turret.Stations.FirstOrDefault(s => s.Number == station.Number) != null);

      turret.Stations.Add(station);

      // Same -1 reset as for turrets, so selecting the new station always raises a change and
      // binds the axes grid to it.
      dgrStations.SelectedIndex = -1;
      dgrStations.SelectedItem = station;
    }

    /// <summary>
    /// Remove station commandbinding can exceute.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void RemStation_OnCanExecute(object                    sender, 
                                         CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = dgrStations.SelectedItem is Station;
    }

    /// <summary>
    /// Remove station commandbinding executed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void RemStation_OnExecuted(object sender, ExecutedRoutedEventArgs e)
    {
      // The station is looked up in the selected turret's Stations, the collection the stations
      // grid is bound to.
      Turret turret  = dgrTurrets.SelectedItem as Turret;
      if (turret == null) return;
      Station station = dgrStations.SelectedItem as Station;
      if (station == null) return;

      int index = turret.Stations.IndexOf(station);

      if (index != -1)
        turret.Stations.RemoveAt(index);

      // As with turrets, the previous station overrides the clamped choice made by the collection
      // handler, unless the first row was removed.
      if (index > 0)
        dgrStations.SelectedItem = turret.Stations[index - 1];
    }

    /// <summary>
    /// Add tool change axis commandbinding can exceute.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void AddToolChangeAxis_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = dgrStations.SelectedItem is Station;
    }

    /// <summary>
    /// Add tool change axis commandbinding executed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void AddToolChangeAxis_OnExecuted(object sender, ExecutedRoutedEventArgs e)
    {
      Station station = dgrStations.SelectedItem as Station;
      if (station == null) return;

      // Axes are not numbered or named here; a default-constructed axis is appended to the
      // selected station's ToolChange.
      ToolChangeAxis toolChangeAxis = new ToolChangeAxis();

      station.ToolChange.ToolChangeAxes.Add(toolChangeAxis);

      dgrToolChangeAxes.SelectedIndex = -1;
      dgrToolChangeAxes.SelectedItem = toolChangeAxis;
    }

    /// <summary>
    /// Remove tool change axis commandbinding can exceute.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void RemToolChangeAxis_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = dgrToolChangeAxes.SelectedItem is ToolChangeAxis;
    }

    /// <summary>
    /// Remove tool changa axis commandbinding executed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void RemToolChangeAxis_OnExecuted(object         sender, 
                                              ExecutedRoutedEventArgs e)
    {
      Station station = dgrStations.SelectedItem as Station;
      if (station == null) return;
      ToolChangeAxis toolChangeAxis = dgrToolChangeAxes.SelectedItem as ToolChangeAxis;
      if (toolChangeAxis == null) return;

      // Removal and reselection follow the same order as for turrets and stations: the handler's
      // clamped choice first, then the previous row when the index was above 0.
      int index = station.ToolChange.ToolChangeAxes.IndexOf(toolChangeAxis);

      if (index != -1)
        station.ToolChange.ToolChangeAxes.RemoveAt(index);

      if (index > 0)
        dgrToolChangeAxes.SelectedItem = station.ToolChange.ToolChangeAxes[index - 1];
    }

    /// <summary>
    /// Selects the passed item.
    /// </summary>
    /// <param name="messageLine"></param>
    /// <param name="item"></param>
    public void SelectItem(MessageLine messageLine, object item)
    {
      // if turrets then use that.
      {
        // The whole turret collection has no row of its own, so the turrets grid background is
        // flashed and the method returns.
        ObservableCollection<Turret> oc = item as ObservableCollection<Turret>;
        if (oc != null)
        {
          CustomDataView.AnimateBrush(dgrTurrets, BackgroundProperty); return;
        }
      }

      {
        // Each slot holds the item cast to one level of the hierarchy; the searches below fill in
        // the ancestors so the grids can be selected from the top down.
        Turret[]        ts        = { item as Turret };
        Station[]       ss        = { item as Station };
        ToolChangeAxis[] tcas       = { item as ToolChangeAxis };

        if (ss[0] != null)
        {
          // The owning turret is found by scanning every turret in the grid for the station.
          Turret tt = dgrTurrets.Items
                                .OfType<Turret>()
                                .FirstOrDefault(t => t.Stations.Contains(ss[0]));
          if (tt != null)
          {
            ts[0] = tt;
          }
        }
        else
        {
          ss[0] = null;
        }

        if (tcas[0] != null)
        {
          // For an axis, every station of every turret is searched; the inner break stops at the
          // owning station and the outer check leaves the turret loop once a turret is set.
          foreach (Turret t in dgrTurrets.Items.OfType<Turret>())
          {
            foreach (Station s in t.Stations)
            {
              if (s.ToolChange.ToolChangeAxes.Contains(tcas[0]))
              {
                ts[0] = t;
                ss[0] = s;
                break;
              }
            }

            if (ts[0] != null) break;
          }
        }
        else
        {
          tcas[0] = null;
        }

        // Selection walks down one level at a time. Selecting the turret rebinds the stations grid
        // through its selection-changed handler, and that is what lets the station be found in
        // dgrStations.Items below; the axis lookup relies on the station in the same way.
        if (ts[0] != null)
        {
          Turret t = dgrTurrets.Items
                               .OfType<Turret>()
                               .FirstOrDefault(it => it.Equals(ts[0]));
          if (t != null)
          {
            dgrTurrets.SelectedItem = ts[0];

            DataGridRow dgr = dgrTurrets.FindVisualDescendants<DataGridRow>(row => t.Equals(row.Item))
                                        .FirstOrDefault();
            // Only the deepest level that was resolved is flashed: the turret row only when no
            // station is targeted, the station row only when no axis is targeted.
            if (dgr != null && ss[0] == null)
            {
              CustomDataView.AnimateBrush(dgr.FindVisualDescendants<TextBlock>(), TextBlock.BackgroundProperty);
            }

            if (ss[0] != null)
            {
              Station s = dgrStations.Items
                                     .OfType<Station>()
                                     .FirstOrDefault(it => it.Equals(ss[0]));
              if (s != null)
              {
                dgrStations.SelectedItem = ss[0];

                DataGridRow dgrs = dgrStations.FindVisualDescendants<DataGridRow>(row => s.Equals(row.Item))
                                              .FirstOrDefault();
                if (dgrs != null && tcas[0] == null)
                {
                  CustomDataView.AnimateBrush(dgrs.FindVisualDescendants<TextBlock>(), TextBlock.BackgroundProperty);
                }

                if (tcas[0] != null)
                {
                  ToolChangeAxis tca = dgrToolChangeAxes.Items
                                                        .OfType<ToolChangeAxis>()
                                                        .FirstOrDefault(it => it.Equals(tcas[0]));
                  if (tca != null)
                  {
                    dgrToolChangeAxes.SelectedItem = tcas[0];

                    DataGridRow dgrtca = dgrToolChangeAxes.FindVisualDescendants<DataGridRow>(row => tca.Equals(row.Item))
                                                          .FirstOrDefault();
                    if (dgrtca != null)
                    {
                      CustomDataView.AnimateBrush(dgrtca.FindVisualDescendants<TextBlock>(), TextBlock.BackgroundProperty);
                    }
                  }
                }
              }
            }
          }
        }
      }

      // A property reference first selects its owning object through the recursive call, then
      // flashes the TextBlock whose Tag matches the property's FullName.
      ItemWithProperty iwp = item as ItemWithProperty;
      if (iwp != null)
      {
        SelectItem(messageLine, iwp.Item);
        TextBlock tb = this.FindLogicalDescendants<TextBlock>(it => iwp.FullName.Equals(it.Tag))
          .FirstOrDefault();

        if (tb != null)
        {
          CustomDataView.AnimateBrush(tb, TextBlock.BackgroundProperty);
        }
      }
    }

    /// <summary>
    /// Opens the default context menu for the item.
    /// </summary>
    /// <param name="messageLines"></param>
    /// <param name="item"></param>
    public void OpenContextMenu(MessageLine[] messageLines, object item)
    {
      // No special menu is built; the shared default handles the request.
      MessageLine.DefaultOpenContextMenu(messageLines, item);
    }

    /// <summary>
    /// Returns UI info for the passed item.
    /// </summary>
    /// <param name="messageLine"></param>
    /// <param name="item"></param>
    /// <param name="icon"></param>
    /// <param name="friendlyName"></param>
    /// <returns>True if item can be handled, false otherwise</returns>
    public bool GetObjectUI(MessageLine              messageLine, 
                            ref object               item, 
                            out Image                icon,
                            out string               friendlyName)
    {
      // No icon is ever supplied; item is passed by ref but never replaced here.
      icon = null;
      friendlyName = null;

      if (item is ObservableCollection<Turret>)
      {
        friendlyName = "Turrets";
        return true;
      }
      if (item is Turret)
      {
        // Examples: a turret named "Turret 2" gives "Turret Turret 2", station 3 gives "Station
        // 3", and an axis gives its NodeName followed by " axis".
        friendlyName = $"Turret { (item as Turret).Name }";
        return true;
      }
      if (item is Station)
      {
        friendlyName = $"Station { (item as Station).Number }";
        return true;
      }
      if (item is ToolChangeAxis)
      {
        friendlyName = $"{ (item as ToolChangeAxis).NodeName } axis";
        return true;
      }

      ItemWithProperty iwp = item as ItemWithProperty;
      if (iwp != null)
      {
        object o = iwp.Item;
        // The owning object's name comes from the recursive call, and the text of the property's
        // label is appended with colons trimmed from both ends. Example: station 3 with the label
        // "Offset:" gives "Station 3 / Offset".
        if (GetObjectUI(messageLine, ref o, out icon, out friendlyName))
        {
          TextBlock tb = this.FindLogicalDescendants<TextBlock>(it => iwp.FullName.Equals(it.Tag)).FirstOrDefault();
          if (tb != null)
          {
            friendlyName += $" / {tb.Text.Trim(':')}";
          }

          return true;
        }
      }

      // Any other item is reported as not handled by this view.
      return false;
    }
  }
}
