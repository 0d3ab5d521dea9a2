// 后台列表: 勾选检查, 全选, 展开/收起类别
function CheckSelect(list, action) {
    var boxes = list === true ? document.getElementsByTagName("input") : (list.length === undefined ? [list] : list);
    for (var i = 0; i < boxes.length; i++) {
        if (boxes[i].type == "checkbox" && boxes[i].checked) {
            return action == "del" ? confirm("确定要删除选中的记录吗?") : true;
        }
    }
    alert("请先选择要操作的记录!");
    return false;
}

function SelectAll(checked) {
    var boxes = document.getElementsByTagName("input");
    for (var i = 0; i < boxes.length; i++) {
        if (boxes[i].type == "checkbox") boxes[i].checked = checked;
    }
}

function SelectCheckBox(list, box) {
    for (var i = 0; i < list.length; i++) list[i].checked = box.checked;
}

function open_menu(row) {
    row.style.display = row.style.display == "none" ? "" : "none";
}
